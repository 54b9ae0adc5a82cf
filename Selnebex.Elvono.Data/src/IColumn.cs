using System;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A column of a table or view, as the database's schema table describes it.
    /// </summary>
    public interface IColumn
    {
        string Description { get; }

        string ColumnName { get; }

        int ColumnOrdinal { get; }

        int ColumnSize { get; }

        short NumericPrecision { get; }

        short NumericScale { get; }

        bool IsUnique { get; }

        bool IsKey { get; }

        string BaseServerName { get; }

        string BaseCatalogName { get; }

        string BaseColumnName { get; }

        string BaseSchemaName { get; }

        string BaseTableName { get; }

        Type DataType { get; }

        bool AllowDBNull { get; }

        int ProviderType { get; }

        bool IsAliased { get; }

        bool IsExpression { get; }

        bool IsIdentity { get; }

        bool IsAutoIncrement { get; }

        bool IsRowVersion { get; }

        bool IsHidden { get; }

        bool IsLong { get; }

        bool IsReadOnly { get; }

        string DataTypeName { get; }
    }
}
