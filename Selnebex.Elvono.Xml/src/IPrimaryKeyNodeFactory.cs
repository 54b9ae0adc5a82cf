/*
 * Creates the node of a primary key, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IPrimaryKeyNodeFactory : INodeFactory<IPrimaryKeyNode, IPrimaryKey>
    {
    }
}
