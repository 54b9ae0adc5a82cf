/*
 * Package key strings, stored as GUID-formatted constants without braces.
 */
namespace Selnebex.Elvono.VsPackage
{
  internal class PlkKeys
  {
    internal const string ElvonoFilePackageKey = "453A000B-34CA-4543-8293-A8BAB2489278";
    internal const string OptionsPackageKey = "AC254260-E61D-48e1-9812-CC1ED854001E";
  }
}
