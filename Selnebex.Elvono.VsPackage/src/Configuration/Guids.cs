/*
 * String constants in GUID form without braces, grouped as an editor factory key and project kind
 * keys. As constants they can be used in attribute arguments, and at run time they can be parsed
 * with new Guid.
 */
namespace Selnebex.Elvono.VsPackage.Configuration
{
  internal static class FactoryGuids
  {
    internal const string ElvonoEditorFactory = "09BE812A-0E89-4953-941D-4E97C6D77B50";
  }

  internal static class ProjectGuids
  {
    internal const string JSharpProject = "E6FDF86B-F3D1-11D4-8576-0002A516ECE8";
    internal const string VisualBasicProject = "F184B08F-C81C-45f6-A57F-5ABD9991F28F";
    internal const string CSharpProject = "FAE04EC0-301F-11D3-BF4B-00C04F79EFBC";
    internal const string MiscellaneousProject = "A2FE74E1-B743-11d0-AE1A-00A0C90FFFC3";
    internal const string SolutionProject = "2150E333-8FDC-42a3-9474-1A3956D46DE8";
  }
}
