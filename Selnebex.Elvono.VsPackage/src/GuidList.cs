/*
 * Keeps the package's GUID strings as constants so they can be used in attributes. Two of them are
 * also parsed once into Guid values.
 */
using System;

namespace Selnebex.Elvono.VsPackage
{
    public static class GuidList
    {
        public const string GuidVsPackagePkgString = "311dd498-0ef0-4596-aa94-97badea343f5";
        public const string GuidVsPackageCmdSetString = "df21301d-e740-451f-94f4-beae621b1fc1";
        public const string GuidVsPackageEditorFactoryString = "5db00842-da6e-4cee-998c-498c71ecdb00";

        public const string GuidPersistenceOptions = "AC254260-E61D-48e1-9812-CC1ED854001E";
        public const string GuidProvideOptionPage = "76926764-D10E-434e-86A4-BB9AF3A2BDFC";

        /// <summary>
        /// Built from the string constants, so the string and Guid forms always agree.
        /// </summary>
        public static readonly Guid GuidVsPackageCmdSet = new Guid(GuidVsPackageCmdSetString);
        public static readonly Guid GuidVsPackageEditorFactory = new Guid(GuidVsPackageEditorFactoryString);
    }
}
