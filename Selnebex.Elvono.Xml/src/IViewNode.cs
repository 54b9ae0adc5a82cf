/*
 * View node: a generated class with name, schema and column nodes, but no key collections.
 */
namespace Selnebex.Elvono.Xml
{
    public interface IViewNode : IClass, IGenerateable
    {
        string ViewName { get; set; }

        string ViewSchema { get; set; }

        INodeCollection<IColumnNode> Columns { get; }
    }
}
