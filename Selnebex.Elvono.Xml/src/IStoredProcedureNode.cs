/*
 * Stored procedure node: a generated class holding the procedure name and its parameter nodes.
 */
namespace Selnebex.Elvono.Xml
{
    public interface IStoredProcedureNode : IClass, IGenerateable
    {
        string StoredProcedureName { get; set; }

        INodeCollection<IParameterNode> Parameters { get; }
    }
}
