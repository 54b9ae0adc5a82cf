/*
 * Creates the node of a stored procedure, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IStoredProcedureNodeFactory : INodeFactory<IStoredProcedureNode, IStoredProcedure>
    {
    }
}
