/*
 * Creates the node of a table, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface ITableNodeFactory : INodeFactory<ITableNode, ITable>
    {
    }
}
