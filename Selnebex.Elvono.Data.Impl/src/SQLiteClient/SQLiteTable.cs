/*
 * Supplies key metadata for one SQLite table: foreign keys come from the provider's ForeignKeys
 * schema collection, primary keys from this table's own columns, and there are no reference keys.
 * Unlike the other providers here, the connection is neither opened nor closed, so its state is
 * left to the caller.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

#endregion

namespace Selnebex.Elvono.Data.Impl.SQLiteClient
{
  class SQLiteTable : Selnebex.Elvono.Data.Impl.Common.Table, ITable
  {
    public SQLiteTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider)
      : base(tableName, tableSchema, connection, escapeProvider)
    {
    }

    protected override IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection)
    {
      // Always empty: tables that reference this one are not looked up.
      return new List<IReferenceKey>(0);
    }

    protected override IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection)
    {
      List<IForeignKey> foreignKeys = new List<IForeignKey>();

      SQLiteConnection sqLiteConnection = connection as SQLiteConnection;
      if (null == sqLiteConnection)
      {
        return foreignKeys;
      }

      // The third restriction holds this table's name; rows are checked against TABLE_NAME again
      // below.
      var foreignKeysInformation = sqLiteConnection.GetSchema(SQLiteMetaDataCollectionNames.ForeignKeys, new String[] { null, null, this.Name });
      foreach (DataRow row in foreignKeysInformation.Rows)
      {
        var primaryTableName = row["FKEY_TO_TABLE"].ToString();
        var primaryColumnName = row["FKEY_TO_COLUMN"].ToString();
        var foreignTableName = row["TABLE_NAME"].ToString();
        var foreignColumnName = row["FKEY_FROM_COLUMN"].ToString();

        if (foreignTableName.Equals(this.Name))
        {
          Selnebex.Elvono.Data.Impl.Common.ForeignKey foreignKey = new Common.ForeignKey(primaryTableName, primaryColumnName, foreignTableName, foreignColumnName);
          foreignKeys.Add(foreignKey);
        }
      }
      return foreignKeys;
    }

    protected override IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection)
    {
      List<IPrimaryKey> primaryKeys = new List<IPrimaryKey>();

      // Each column flagged IsKey becomes its own PrimaryKey, so a composite key gives several
      // entries.
      foreach (IColumn column in this.Columns)
      {
        if (column.IsKey)
        {
          primaryKeys.Add(new Common.PrimaryKey(Name, column.ColumnName));
        }
      }
      return primaryKeys;
    }
  }
}
