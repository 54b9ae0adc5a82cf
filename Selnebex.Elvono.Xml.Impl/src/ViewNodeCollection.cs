/*
 * Binds the shared collection base to the View and Views element names at document level; Document
 * creates it lazily.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ViewNodeCollection : NodeCollectionBase<IViewNode, IView>, INodeCollection<IViewNode>
    {
        public ViewNodeCollection(Document document, INodeFactory<IViewNode, IView> nodeFactory) :
            base(document, nodeFactory, "View", "Views")
        {
        }
    }
}
