/*
 * Discovers the tables and views of the MySQL database named by the connection's current database
 * and wraps each one in an object that shares that connection. Each query opens the connection if
 * it is closed and reads all names into a list. It then closes the reader and the connection in
 * finally before any object is built, so no returned object holds an open reader. Errors are
 * logged; tables return whatever was read before the error, and views return an empty list. Stored
 * procedures are not read, and an empty list is returned.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;
using log4net;
using MySql.Data.MySqlClient;

#endregion

namespace Selnebex.Elvono.Data.Impl.MySqlClient
{
  class MySqlDatabase : Selnebex.Elvono.Data.Impl.Common.Database
  {
    #region Static Fields

    private static readonly ILog Logger = LogManager.GetLogger(typeof (MySqlDatabase));

    #endregion
    
    #region Constructors

    /// <summary>
    /// Starts from a new MySqlConnection with no connection string and hands it to the base class
    /// along with the mapping and escape services.
    /// </summary>
    public MySqlDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new MySqlConnection(), dataTypeMappingService, escapeProvider)
    {
    }

    #endregion

    protected override IEnumerable<ITable> GetTables()
    {
      List<TableNameSchemaItem> tableNameSchemaItems = new List<TableNameSchemaItem>();
      List<ITable> tables = new List<ITable>();

      // SHOW TABLES returns one column of names for the current database, so the schema comes from
      // Connection.Database and not from the result.
      IDbCommand command = CommandFactory.Create("show tables", Connection);

      IDataReader dataReader = null;
      try
      {
        if (ConnectionState.Closed == Connection.State)
        {
          Connection.Open();
        }

        // With CloseConnection, closing the reader also closes the connection; finally still
        // closes the connection in case the reader was never created.
        dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
        while (dataReader.Read())
        {
          string tableName = dataReader.GetString(0);
          string tableSchema = Connection.Database;
          TableNameSchemaItem tableNameSchemaItem = new TableNameSchemaItem(tableName, tableSchema);
          tableNameSchemaItems.Add(tableNameSchemaItem);
        }
      }
      catch (Exception ex)
      {
        // The exception is logged and not rethrown, so tables read before the failure are still
        // returned.
        Logger.Error(ex.Message, ex);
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

      foreach (TableNameSchemaItem tableNameSchemaItem in tableNameSchemaItems)
      {
        MySqlTable table = new MySqlTable(tableNameSchemaItem.TableName, tableNameSchemaItem.TableSchema, Connection, EscapeProvider);
        tables.Add(table);
      }
      return tables;
    }

    protected override IEnumerable<IView> GetViews()
    {
      List<string> viewNames = new List<string>();
      List<IView> views = new List<IView>();

      var query = "SELECT table_name, table_schema FROM information_schema.tables WHERE table_type = 'VIEW' AND table_schema = @tableSchema ORDER BY table_name ASC";
      IDbCommand command = CommandFactory.Create(query, Connection);
      IDbDataParameter schemaParameter = command.CreateParameter();
      schemaParameter.ParameterName = "@tableSchema";
      schemaParameter.Value = Connection.Database;
      command.Parameters.Add(schemaParameter);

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
          var viewName = dataReader["table_name"].ToString();
          // Views whose names contain '$' are left out.
          if (!viewName.Contains("$"))
          {
            viewNames.Add(viewName);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Error(ex.Message, ex);
        // On failure the list returned is empty, even if some view names were already read.
        return views;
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
        var view = new Common.View(viewName, Connection.Database, Connection, EscapeProvider);
        views.Add(view);
      }
      return views;
    }

    protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
    {
      return new List<IStoredProcedure>();
    }
  }
}
