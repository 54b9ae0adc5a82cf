/*
 * Lists the tables, views and stored procedures owned by the connected Oracle user, taken from
 * user_tables, user_views and user_procedures, and wraps each in an object that shares the
 * connection. Each method opens the connection if it is closed and reads the names into a list. It
 * then closes the reader and the connection in finally before any object is built. Errors reach
 * the caller instead of being logged. Table and procedure names are sorted; view names keep the
 * query order.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;

#endregion

namespace Selnebex.Elvono.Data.Impl.OracleClient
{
  class OracleDatabase : Selnebex.Elvono.Data.Impl.Common.Database
  {
    #region Constructors

    /// <summary>
    /// Starts from a new OracleConnection with no connection string and hands it to the base class
    /// with the mapping and escape services.
    /// </summary>
    public OracleDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new OracleConnection(), dataTypeMappingService, escapeProvider)
    {
    }

    #endregion
    protected override IEnumerable<ITable> GetTables()
    {
      List<TableNameSchemaItem> tableNames = new List<TableNameSchemaItem>();
      List<ITable> tables = new List<ITable>();

      // Built directly as an OracleCommand and not through CommandFactory; the next line sets
      // Connection before the command is used.
      IDbCommand command = new OracleCommand("SELECT TABLE_NAME, TABLESPACE_NAME  FROM user_tables");
      command.Connection = Connection;
      command.CommandType = CommandType.Text;

      IDataReader dataReader = null;
      try
      {
        if (ConnectionState.Closed == Connection.State)
        {
          Connection.Open();
        }

        dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
        while (dataReader.Read())
        {
          string tableName = dataReader["TABLE_NAME"].ToString();
          
          // Names containing '$' and the fixed set of table names checked below are skipped, so
          // they never appear in the result.
          if (tableName.Contains("$"))
          {
            continue;
          }
          if (tableName.Equals("HELP"))
          {
            continue;
          }
          if (tableName.Equals("LOGMNRC_DBNAME_UID_MAP"))
          {
            continue;
          }
          if (tableName.Equals("LOGMNRC_GSII"))
          {
            continue;
          }
          if (tableName.Equals("LOGMNRC_GTCS"))
          {
            continue;
          }
          if (tableName.Equals("LOGMNRC_GTLO"))
          {
            continue;
          }
          if (tableName.Equals("LOGMNRP_CTAS_PART_MAP"))
          {
            continue;
          }
          if (tableName.Equals("SQLPLUS_PRODUCT_PROFILE"))
          {
            continue;
          }

          // The tablespace is stored as the table's schema; a DBNull tablespace becomes an empty
          // string through ToString.
          string tableSpace = dataReader["TABLESPACE_NAME"].ToString();
          TableNameSchemaItem tableNameSchemaItem = new TableNameSchemaItem(tableName, tableSpace);
          tableNames.Add(tableNameSchemaItem);
        }
      }
      catch (Exception)
      {
        // Partial names are dropped and the exception is rethrown with its original stack trace.
        tableNames.Clear();
        throw;
      }
      finally
      {
        if (dataReader != null && !dataReader.IsClosed)
        {
          dataReader.Close();
        }
        if (ConnectionState.Closed != Connection.State)
        {
          Connection.Close();
        }
      }

      // Sorts with this database object as the IComparer<TableNameSchemaItem>, so the base class
      // decides the order.
      tableNames.Sort(this);

      foreach (TableNameSchemaItem tableNameSchemaItem in tableNames)
      {
        var table = new OracleTable(tableNameSchemaItem.TableName, tableNameSchemaItem.TableSchema, Connection, EscapeProvider);
        tables.Add(table);
      }
      return tables;
    }

    protected override IEnumerable<IView> GetViews()
    {
      List<string> viewNames = new List<string>();
      List<IView> views = new List<IView>();

      // There is no catch here: query errors leave through finally, which still closes the reader
      // and the connection.
      IDbCommand command = CommandFactory.Create("SELECT view_name FROM user_views", Connection);

      IDataReader dataReader = null;
      try
      {
        if (ConnectionState.Closed == Connection.State)
        {
          Connection.Open();
        }

        dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
        while (dataReader.Read())
        {
          var viewName = dataReader["view_name"].ToString();
          if (!viewName.Contains("$"))
          {
            viewNames.Add(viewName);
          }
        }
      }
      finally
      {
        if (dataReader != null && !dataReader.IsClosed)
        {
          dataReader.Close();
        }
        if (ConnectionState.Closed != Connection.State)
        {
          Connection.Close();
        }
      }

      foreach (var viewName in viewNames)
      {
        // Views get an empty schema, unlike MySQL views, which carry the database name.
        var view = new Common.View(viewName, string.Empty, Connection, EscapeProvider);
        views.Add(view);
      }
      return views;
    }

    protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
    {
      List<string> storedProcedureNames = new List<string>();
      List<IStoredProcedure> storedProcedures = new List<IStoredProcedure>();

      IDbCommand command = CommandFactory.Create("SELECT object_name FROM user_procedures", Connection);

      IDataReader dataReader = null;
      try
      {
        if (ConnectionState.Closed == Connection.State)
        {
          Connection.Open();
        }

        dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
        while (dataReader.Read())
        {
          var storedProcedureName = dataReader["object_name"].ToString();
          if (!storedProcedureName.Contains("$"))
          {
            storedProcedureNames.Add(storedProcedureName);
          }
        }
      }
      finally
      {
        if (dataReader != null && !dataReader.IsClosed)
        {
          dataReader.Close();
        }
        if (ConnectionState.Closed != Connection.State)
        {
          Connection.Close();
        }
      }

      // Sorted with the default string comparer before the objects are built.
      storedProcedureNames.Sort();

      foreach (var procedureName in storedProcedureNames)
      {
        // Each procedure gets the mapping service so its parameters can resolve Oracle type names
        // to CLR types.
        var storedProcedure = new OracleStoredProcedure(procedureName, Connection, DataTypeMappingService);
        storedProcedures.Add(storedProcedure);
      }
      return storedProcedures;
    }
  }
}
