/*
 * Builds a Column description from one column-metadata row whose field names match those of a data
 * reader schema table. Each known field is copied only when the row's table actually has that
 * column, so metadata sources with fewer or different columns still yield a Column. Values go to
 * the Column setters as raw objects, including any DBNull, and any conversion is left to those
 * setters.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace Selnebex.Elvono.Data.Impl.Common
{
    internal class ColumnFactory
    {
       
        /// <summary>
        /// Reads only the given row; the columns argument is expected to be the Columns collection
        /// of the table that row belongs to, since each lookup below checks names against it.
        /// </summary>
        public Column Create(IDbConnection connection, System.Data.DataRow row , System.Data.DataColumnCollection columns)
        {
            Column column=new Column();

            // The Contains check comes before every read because the DataRow string indexer throws
            // ArgumentException for a column name the table lacks; without it, one missing field
            // would fail the whole Create call.
            if (columns.Contains("ColumnName"))
            {
                column.SetColumnName(row["ColumnName"]);
            }

            if (columns.Contains("ColumnOrdinal"))
            {
                column.SetColumnOrdinal(row["ColumnOrdinal"]);
            }

            if (columns.Contains("ColumnSize"))
            {
                column.SetColumnSize(row["ColumnSize"]);
            }

            if (columns.Contains("NumericPrecision"))
            {
                column.SetNumericPrecision(row["NumericPrecision"]);
            }

            if (columns.Contains("NumericScale"))
            {
                column.SetNumericScale(row["NumericScale"]);
            }

            if (columns.Contains("IsUnique"))
            {
                column.SetIsUnique(row["IsUnique"]);
            }

            if (columns.Contains("IsKey"))
            {
                column.SetIsKey(row["IsKey"]);
            }

            // The Base* fields describe where a result column comes from (server, catalog, schema,
            // table and column), and each one is copied on its own, so a row may carry only some
            // of them.
            if (columns.Contains("BaseServerName"))
            {
                column.SetBaseServerName(row["BaseServerName"]);
            }

            if (columns.Contains("BaseCatalogName"))
            {
                column.SetBaseCatalogName(row["BaseCatalogName"]);
            }

            if (columns.Contains("BaseColumnName"))
            {
                column.SetBaseColumnName(row["BaseColumnName"]);
            }

            if (columns.Contains("BaseSchemaName"))
            {
                column.SetBaseSchemaName(row["BaseSchemaName"]);
            }

            if (columns.Contains("BaseTableName"))
            {
                column.SetBaseTableName(row["BaseTableName"]);
            }

            // DataType and DataTypeName are separate fields, and either can be present without the
            // other.
            if (columns.Contains("DataType"))
            {
                column.SetDataType(row["DataType"]);
            }

            if (columns.Contains("AllowDBNull"))
            {
                column.SetAllowDBNull(row["AllowDBNull"]);
            }

            if (columns.Contains("ProviderType"))
            {
                column.SetProviderType(row["ProviderType"]);
            }

            if (columns.Contains("IsAliased"))
            {
                column.SetIsAliased(row["IsAliased"]);
            }

            if (columns.Contains("IsExpression"))
            {
                column.SetIsExpression(row["IsExpression"]);
            }

            if (columns.Contains("IsIdentity"))
            {
                column.SetIsIdentity(row["IsIdentity"]);
            }

            if (columns.Contains("IsAutoIncrement"))
            {
                column.SetIsAutoIncrement(row["IsAutoIncrement"]);
            }

            if (columns.Contains("IsRowVersion"))
            {
                column.SetIsRowVersion(row["IsRowVersion"]);
            }

            if (columns.Contains("IsHidden"))
            {
                column.SetIsHidden(row["IsHidden"]);
            }

            if (columns.Contains("IsLong"))
            {
                column.SetIsLong(row["IsLong"]);
            }

            if (columns.Contains("IsReadOnly"))
            {
                column.SetIsReadOnly(row["IsReadOnly"]);
            }

            if (columns.Contains("DataTypeName"))
            {
                column.SetDataTypeName(row["DataTypeName"]);
            }

            // Any field the row lacked keeps whatever value the Column constructor gave it, so
            // callers cannot tell an absent field from a default one.
            return column;
        }
    }
}
