/*
 * Table node: a generated class holding the table name and schema, plus column, primary key and
 * foreign key node collections.
 */
namespace Selnebex.Elvono.Xml
{
    public interface ITableNode : IClass, IGenerateable
    {
        string TableName { get; set; }

        string TableSchema { get; set; }

        INodeCollection<IColumnNode> Columns { get; }

        INodeCollection<IPrimaryKeyNode> PrimaryKeys { get; }

        INodeCollection<IForeignKeyNode> ForeignKeys { get; }
    }
}
