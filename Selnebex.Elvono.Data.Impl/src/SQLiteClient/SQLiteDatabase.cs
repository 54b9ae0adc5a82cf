#region using

using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

#endregion

namespace Selnebex.Elvono.Data.Impl.SQLiteClient
{
  class SQLiteDatabase : Selnebex.Elvono.Data.Impl.Common.Database
  {
    public SQLiteDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new SQLiteConnection(), dataTypeMappingService, escapeProvider)
    {
    }

    protected override IEnumerable<ITable> GetTables()
    {
      List<TableNameSchemaItem> items = new List<TableNameSchemaItem>();
      foreach (DataRow row in GetSchema(SQLiteMetaDataCollectionNames.Tables).Rows)
      {
        if ("table".Equals(row["TABLE_TYPE"]))
        {
          items.Add(new TableNameSchemaItem(row["TABLE_NAME"].ToString(), row["TABLE_SCHEMA"].ToString()));
        }
      }
      items.Sort(this);

      List<ITable> tables = new List<ITable>();
      foreach (TableNameSchemaItem item in items)
      {
        tables.Add(new SQLiteTable(item.TableName, item.TableSchema, Connection, EscapeProvider));
      }
      return tables;
    }

    protected override IEnumerable<IView> GetViews()
    {
      List<IView> views = new List<IView>();
      foreach (DataRow row in GetSchema(SQLiteMetaDataCollectionNames.Views).Rows)
      {
        views.Add(new Common.View(row["TABLE_NAME"].ToString(), row["TABLE_SCHEMA"].ToString(), Connection, EscapeProvider));
      }
      return views;
    }

    protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
    {
      return new List<IStoredProcedure>(0);
    }

    private DataTable GetSchema(string collectionName)
    {
      SQLiteConnection connection = (SQLiteConnection) Connection;
      if (ConnectionState.Closed == connection.State)
      {
        connection.Open();
      }
      try
      {
        return connection.GetSchema(collectionName);
      }
      finally
      {
        connection.Close();
      }
    }
  }
}
