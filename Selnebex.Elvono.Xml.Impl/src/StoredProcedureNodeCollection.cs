/*
 * Binds the shared collection base to the StoredProcedure and StoredProcedures element names with
 * no parent node, for the document-level list that Document creates lazily.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class StoredProcedureNodeCollection : NodeCollectionBase<IStoredProcedureNode, IStoredProcedure>, INodeCollection<IStoredProcedureNode>
    {
        public StoredProcedureNodeCollection(Document document, INodeFactory<IStoredProcedureNode, IStoredProcedure> nodeFactory) :
            base(document, nodeFactory, "StoredProcedure", "StoredProcedures")
        {
        }
    }
}
