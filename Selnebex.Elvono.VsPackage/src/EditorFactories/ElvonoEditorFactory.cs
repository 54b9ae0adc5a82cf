/*
 * Creates the mapping editor when the shell asks to open a file. CreateEditorInstance accepts only
 * open or silent requests without existing document data. It rejects files whose root XML
 * namespace is not declared by a ProvideXmlView attribute on ElvonoFilePackage. It then builds a
 * tree presenter through the IoC container and wraps it in one ElvonoEditorPane, which serves as
 * both the view and the document data. SetSite stores the shell's service provider, which
 * GetService wraps on each call.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Selnebex.Elvono.Client.WpfWindowPresenter;
using Selnebex.Elvono.Service;
using Selnebex.Elvono.VsPackage.Configuration;
using Selnebex.Elvono.VsPackage.RegistrationAttributes;
using Selnebex.Elvono.VsPackage.Viewer;
using IServiceProvider=Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Selnebex.Elvono.VsPackage.EditorFactories
{
    [Guid(FactoryGuids.ElvonoEditorFactory)]
    public sealed class ElvonoEditorFactory : IVsEditorFactory
    {
        private readonly ElvonoFilePackage _elvonoFilePackage;
        /// <summary>
        /// Assigned only by SetSite, so GetService depends on the shell having sited the factory
        /// first.
        /// </summary>
        private IServiceProvider _serviceProvider;

        internal ElvonoFilePackage ElvonoFilePackage
        {
            get { return _elvonoFilePackage; }
        }

        private IServiceProvider ServiceProvider
        {
            get { return _serviceProvider; }
            set { _serviceProvider = value; }
        }

        public ElvonoEditorFactory(ElvonoFilePackage elvonoFilePackage)
        {
            if (elvonoFilePackage == null)
            {
                throw new ArgumentNullException("elvonoFilePackage");
            }

            _elvonoFilePackage = elvonoFilePackage;
        }

        public object GetService(Type serviceType)
        {
            // A new managed ServiceProvider wrapper is built around the stored COM provider on
            // every call rather than cached.
            var serviceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(ServiceProvider);
            return serviceProvider.GetService(serviceType);
        }

        int IVsEditorFactory.Close()
        {
            return VSConstants.S_OK;
        }

        int IVsEditorFactory.CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView,
            IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting, out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering {0} CreateEditorInstace()", this));
            // All out values are cleared first, so every early error return leaves them in a
            // defined state.
            ppunkDocView = IntPtr.Zero;
            ppunkDocData = IntPtr.Zero;
            pguidCmdUI = Guid.Empty;
            pgrfCDW = 0;
            pbstrEditorCaption = null;

            int ret;

            // The check passes if either the open-file flag or the silent flag is set; a request
            // carrying neither is refused.
            if ((grfCreateDoc & ((uint)__VSCREATEEDITORFLAGS.CEF_OPENFILE | (uint)__VSCREATEEDITORFLAGS.CEF_SILENT)) == 0)
            {
                return VSConstants.E_INVALIDARG;
            }

            // Existing document data cannot be reused, because this editor's pane is its own
            // document data and must be created fresh.
            if (punkDocDataExisting != IntPtr.Zero)
            {
                return VSConstants.VS_E_INCOMPATIBLEDOCDATA;
            }

            // This reads the whole file once just to inspect its root namespace; the pane reads it
            // again when the shell calls LoadDocData.
            if (!IsSupportedXmlDocument(pszMkDocument))
            {
                return VSConstants.VS_E_UNSUPPORTEDFORMAT;
            }

            try
            {
                // Any exception from the container, the presenter factory or the pane constructor
                // is caught below and reported as an unsupported format.
                var wpfWindowPresenter = IocService.GetObject<IWpfWindowPresenterFactory>().Create<DatabaseTree>();

                var pane = new ElvonoEditorPane(ElvonoFilePackage, wpfWindowPresenter);

                // The same pane object is returned as both view and data, so the shell calls
                // IVsPersistDocData directly on the pane.
                ppunkDocView = Marshal.GetIUnknownForObject(pane);
                ppunkDocData = Marshal.GetIUnknownForObject(pane);
                pbstrEditorCaption = string.Empty;
                pguidCmdUI = GuidList.GuidVsPackageEditorFactory;

                ret = VSConstants.S_OK;
            }
            catch
            {
                ret = VSConstants.VS_E_UNSUPPORTEDFORMAT;
            }

            return ret;
        }

        private static bool IsSupportedXmlDocument(string pszMkDocument)
        {
            try
            {
                var document = new XmlDocument();
                // Missing files and malformed XML throw here and fall to the catch, which reports
                // the document as unsupported.
                document.Load(pszMkDocument);

                if (document.DocumentElement == null)
                {
                    return false;
                }

                // This only short-cuts the case with no attributes; the loop below would also
                // return false when the list is empty.
                if (Attribute.IsDefined(typeof (ElvonoFilePackage), typeof (ProvideXmlViewAttribute)) == false)
                {
                    return false;
                }

                // Any one attribute can match. For example, if the package declares namespaces A
                // and B, a document whose root element is in B is accepted. The comparison is
                // ordinal and case-sensitive.
                var attributes = typeof(ElvonoFilePackage).GetCustomAttributes(typeof(ProvideXmlViewAttribute), false);

                foreach (ProvideXmlViewAttribute attribute in attributes)
                {
                    if (document.DocumentElement.NamespaceURI.Equals(attribute.Namespace))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        int IVsEditorFactory.MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
        {
            pbstrPhysicalView = null;

            // Both the primary and designer logical views map to the default physical view, which
            // is the null name; any other view is refused.
            if (VSConstants.LOGVIEWID_Primary == rguidLogicalView || VSConstants.LOGVIEWID_Designer == rguidLogicalView)
            {
                return VSConstants.S_OK;
            }

            return VSConstants.E_NOTIMPL;
        }

        int IVsEditorFactory.SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
        {
            ServiceProvider = psp;
            return VSConstants.S_OK;
        }
    }
}
