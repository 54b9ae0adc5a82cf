using System.CodeDom;
using System.Diagnostics;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds the attributes that map a generated class and its properties to the database.
    /// </summary>
    public interface IPersistenceAttributeFactory
    {
        CodeAttributeDeclaration CreateTable(string tableName, string tableSchema);

        CodeAttributeDeclaration CreateColumn(IColumnNode column, bool isPrimaryKey, bool isForeignKey);

        CodeAttributeDeclaration CreateDebuggerBrowsable(DebuggerBrowsableState state);

        CodeAttributeDeclaration CreateDebuggerNonUserCode();
    }
}
