/*
 * The package that Visual Studio loads for the mapping-document editor. It registers the editor
 * factory for mapping documents, whose root element is in the mapping namespace that the
 * ProvideXmlView attribute declares; ElvonoEditorFactory opens only documents in that namespace.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Selnebex.Elvono.VsPackage.EditorFactories;
using Selnebex.Elvono.VsPackage.RegistrationAttributes;

namespace Selnebex.Elvono.VsPackage
{
    [Guid(PlkKeys.ElvonoFilePackageKey)]
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [ProvideEditorFactory(typeof(ElvonoEditorFactory), 110)]
    [ProvideEditorLogicalView(typeof(ElvonoEditorFactory), DesignerLogicalView)]
    [ProvideXmlView(typeof(ElvonoEditorFactory), DesignerLogicalView, Namespace = MappingNamespace)]
    public sealed class ElvonoFilePackage : Package
    {
        /// <summary>
        /// The XML namespace of a mapping document's root element.
        /// </summary>
        public const string MappingNamespace = "http://www.selnebex.com/elvono/mapping";

        private const string DesignerLogicalView = "{7651a702-06e5-11d1-8ebd-00a0c90f26ea}";

        protected override void Initialize()
        {
            base.Initialize();
            RegisterEditorFactory(new ElvonoEditorFactory(this));
        }
    }
}
