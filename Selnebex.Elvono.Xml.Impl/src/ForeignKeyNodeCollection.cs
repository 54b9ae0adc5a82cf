/*
 * Holds foreign key nodes as "ForeignKey" elements under a "ForeignKeys" child of the owning node,
 * with behaviour inherited from NodeCollectionBase.
 */
namespace Selnebex.Elvono.Xml.Impl
{
    internal class ForeignKeyNodeCollection : NodeCollectionBase<IForeignKeyNode, Data.IForeignKey>, INodeCollection<IForeignKeyNode>
    {
        public ForeignKeyNodeCollection(Document document, INodeFactory<IForeignKeyNode, Data.IForeignKey> nodeFactory, NodeBase node) : base(document, nodeFactory, "ForeignKey", "ForeignKeys", node)
        {
        }
    }
}
