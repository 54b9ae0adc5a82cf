/*
 * Creates the node of a column, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IColumnNodeFactory : INodeFactory<IColumnNode, IColumn>
    {
    }
}
