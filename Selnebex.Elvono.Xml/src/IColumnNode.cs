/*
 * Describes one column node: the generation settings inherited from IProperty plus the column's
 * schema metadata, such as ordinal, size, precision and scale, key, identity, nullability and
 * read-only flags, and base server, catalog, schema, table and column names. A database-side
 * column is applied through SetDatabaseData, so a refresh from the live database reaches the node
 * through that call.
 */
using System;
using System.ComponentModel;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IColumnNode : IProperty
    {
        string Description { get; set; }

        string ColumnName { get; set; }

        int ColumnOrdinal { get; set; }

        int ColumnSize { get; set; }

        short NumericPrecision { get; set; }

        short NumericScale { get; set; }

        bool IsUnique { get; set; }

        bool IsKey { get; set; }

        string BaseServerName { get; set; }

        string BaseCatalogName { get; set; }

        string BaseColumnName { get; set; }

        string BaseSchemaName { get; set; }

        string BaseTableName { get; set; }

        Type DataType { get; set; }

        bool AllowDBNull { get; set; }

        int ProviderType { get; set; }

        bool IsAliased { get; set; }

        bool IsExpression { get; set; }

        bool IsIdentity { get; set; }

        bool IsAutoIncrement { get; set; }

        bool IsRowVersion { get; set; }

        bool IsHidden { get; set; }

        bool IsLong { get; set; }

        bool IsReadOnly { get; set; }

        string DataTypeName { get; set; }

        /// <summary>
        /// Takes its values from a database IColumn; this call is the interface's single route from
        /// a live column into the node.
        /// </summary>
        void SetDatabaseData(IColumn column);

    }
}
