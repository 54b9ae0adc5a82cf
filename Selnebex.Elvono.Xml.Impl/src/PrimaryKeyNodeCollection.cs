/*
 * Holds primary key nodes as "PrimaryKey" elements under a "PrimaryKeys" child of the owning node,
 * with NodeCollectionBase supplying the behaviour.
 */
namespace Selnebex.Elvono.Xml.Impl
{
    internal class PrimaryKeyNodeCollection : NodeCollectionBase<IPrimaryKeyNode, Data.IPrimaryKey>, INodeCollection<IPrimaryKeyNode>    {
        public PrimaryKeyNodeCollection(Document document, INodeFactory<IPrimaryKeyNode, Data.IPrimaryKey> nodeFactory, NodeBase node) : base(document, nodeFactory, "PrimaryKey", "PrimaryKeys", node)
        {
        }
    }
}
