using System.CodeDom;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds the statement methods of a generated table class.
    /// </summary>
    public interface IStatementFactory
    {
        CodeMemberMethod CreateInsert(ITableNode tableNode);
    }
}
