using Selnebex.Elvono.Data;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.Client.StructuralTree
{
    /// <summary>
    /// Creates the tree of a document and its database in a container panel.
    /// </summary>
    public interface IStructuralTreeViewControllerFactory
    {
        IStructuralTreeViewController Create(IDatabase database, IDocument document, object container);
    }
}
