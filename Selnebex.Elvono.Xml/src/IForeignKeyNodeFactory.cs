/*
 * Creates the node of a foreign key, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IForeignKeyNodeFactory : INodeFactory<IForeignKeyNode, IForeignKey>
    {
    }
}
