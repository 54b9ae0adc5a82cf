/*
 * Holds table nodes as "Table" elements in a "Tables" element directly under the document element,
 * because no parent node is passed.
 */
namespace Selnebex.Elvono.Xml.Impl
{
    internal sealed class TableNodeCollection : NodeCollectionBase<ITableNode, Data.ITable>, INodeCollection<ITableNode>
    {
        public TableNodeCollection(Document document, INodeFactory<ITableNode, Data.ITable> nodeFactory) : base(document, nodeFactory, "Table", "Tables")
        {
            
        }    
    }
}
