/*
 * Registers a package whose only job is to add a general options page, backed by
 * PersistenceOptions, under the Elvono category of the IDE options dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Selnebex.Elvono.VsPackage.Options
{
    [Guid("AC254260-E61D-48e1-9812-CC1ED854001E")]
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [ProvideLoadKey("Standard", "2.2.0", "Selnebex Elvono", "Selnebex", 1001)]
    [ProvideOptionPage(typeof(PersistenceOptions), "Elvono", "General", 101, 106, true)]
    internal class OptionsPackage : Package
    {
        public OptionsPackage()
        {
        
        }
    }
}
