/*
 * Primary key node whose table and column names are read-only here, so SetDatabaseData is the
 * interface's way to fill them.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IPrimaryKeyNode : IGenerateable
    {
        string TableName { get; }

        string ColumnName { get; }

        void SetDatabaseData(IPrimaryKey primaryKey);
    }
}
