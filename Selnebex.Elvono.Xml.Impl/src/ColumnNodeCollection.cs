/*
 * Holds column nodes as "Column" elements inside a "Columns" child of the given parent node, with
 * all behaviour inherited from NodeCollectionBase.
 */
namespace Selnebex.Elvono.Xml.Impl
{
    internal class ColumnNodeCollection : NodeCollectionBase<IColumnNode, Data.IColumn>, INodeCollection<IColumnNode>
    {
        public ColumnNodeCollection(Document document, INodeFactory<IColumnNode, Data.IColumn> nodeFactory, NodeBase node) : base(document, nodeFactory, "Column", "Columns", node)
        {
            
        }

    }
}
