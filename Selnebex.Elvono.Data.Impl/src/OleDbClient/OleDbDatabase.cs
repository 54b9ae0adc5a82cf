#region using

using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

#endregion

namespace Selnebex.Elvono.Data.Impl.OleDbClient
{
  class OleDbDatabase : Common.Database
  {
    public OleDbDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new OleDbConnection(), dataTypeMappingService, escapeProvider)
    {
    }

    protected override IEnumerable<ITable> GetTables()
    {
      List<TableNameSchemaItem> items = GetSchemaItems("TABLE");
      items.Sort(this);

      List<ITable> tables = new List<ITable>();
      foreach (TableNameSchemaItem item in items)
      {
        tables.Add(new OleDbTable(item.TableName, item.TableSchema, Connection, EscapeProvider));
      }
      return tables;
    }

    protected override IEnumerable<IView> GetViews()
    {
      List<IView> views = new List<IView>();
      foreach (TableNameSchemaItem item in GetSchemaItems("VIEW"))
      {
        views.Add(new Common.View(item.TableName, item.TableSchema, Connection, EscapeProvider));
      }
      return views;
    }

    protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
    {
      return new List<IStoredProcedure>(0);
    }

    private List<TableNameSchemaItem> GetSchemaItems(string tableType)
    {
      List<TableNameSchemaItem> items = new List<TableNameSchemaItem>();
      OleDbConnection connection = (OleDbConnection) Connection;
      if (ConnectionState.Closed == connection.State)
      {
        connection.Open();
      }
      try
      {
        DataTable schemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, tableType });
        foreach (DataRow row in schemaTable.Rows)
        {
          items.Add(new TableNameSchemaItem(row["TABLE_NAME"].ToString(), row["TABLE_SCHEMA"].ToString()));
        }
      }
      finally
      {
        connection.Close();
      }
      return items;
    }
  }
}
