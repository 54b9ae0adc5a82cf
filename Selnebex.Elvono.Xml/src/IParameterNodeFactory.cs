/*
 * Creates the node of a stored procedure parameter, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IParameterNodeFactory : INodeFactory<IParameterNode, IParameter>
    {
    }
}
