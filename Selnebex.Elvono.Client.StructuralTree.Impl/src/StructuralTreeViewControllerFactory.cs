/*
 * Builds a structural tree controller: it creates a fresh WPF TreeView, makes it the only child of
 * the given panel, and passes it to a new controller together with the database, the document and
 * the shared bitmap service. The controller fills the tree once the view loads.
 */
using Selnebex.Elvono.Client.StructuralTree;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Xml;
using System.Windows.Controls;

namespace Selnebex.Elvono.Client.StructuralTree.Impl
{
    internal class StructuralTreeViewControllerFactory : IStructuralTreeViewControllerFactory
    {
        private readonly StructuralTreeBitmapSourceService _bitmapSourceService;

        /// <summary>
        /// Constructor
        /// </summary>
        public StructuralTreeViewControllerFactory(StructuralTreeBitmapSourceService bitmapSourceService)
        {
            _bitmapSourceService = bitmapSourceService;
        }

        public StructuralTreeBitmapSourceService BitmapSourceService { get { return this._bitmapSourceService; } }

        public IStructuralTreeViewController Create(IDatabase database, IDocument document, object container)
        {
            TreeView treeView = new TreeView();
            treeView.Name = "trvData";

            // The container must be a Panel, because any other object makes this cast throw
            // InvalidCastException. Clearing the children first leaves the new tree as the panel's
            // only child.
            Panel panel = (Panel)container;
            panel.Children.Clear();
            panel.Children.Add(treeView);

            return new StructuralTreeViewController(database, document, treeView, BitmapSourceService);
        }
    }
}
