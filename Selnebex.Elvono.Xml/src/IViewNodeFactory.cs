/*
 * Creates the node of a view, from the database or from its XML node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IViewNodeFactory : INodeFactory<IViewNode, IView>
    {
    }
}
