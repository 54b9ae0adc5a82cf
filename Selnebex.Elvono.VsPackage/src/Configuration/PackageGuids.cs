/*
 * Declares an empty internal class that has no members.
 */
namespace Selnebex.Elvono.VsPackage.Configuration
{
    internal class PackageGuids
    {
    }

}
