/*
 * Binds the shared collection base to the Parameter and Parameters element names under a given
 * parent node; everything else comes from the base.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ParameterNodeCollection : NodeCollectionBase<IParameterNode, IParameter>, INodeCollection<IParameterNode>
    {
        public ParameterNodeCollection(Document document, INodeFactory<IParameterNode, IParameter> nodeFactory, NodeBase node) :
            base(document, nodeFactory,"Parameter", "Parameters", node)
        {
        }
    }
}
