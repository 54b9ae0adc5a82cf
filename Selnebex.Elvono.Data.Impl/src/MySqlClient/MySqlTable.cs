/*
 * Reads key metadata for one MySQL table from information_schema.KEY_COLUMN_USAGE, filtered to the
 * connection's current database and this table's Name. Foreign keys are rows whose TABLE_NAME is
 * this table, reference keys are rows whose REFERENCED_TABLE_NAME is this table, and primary keys
 * are rows of the 'PRIMARY' constraint. Each query opens the connection if needed and runs with
 * CloseConnection, so disposing the reader closes the connection again. The column aliases match
 * the OLE DB foreign-key rowset names, so the row-reading code looks the same across providers.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using log4net;
using Selnebex.Elvono.Data.Impl.Common;

#endregion

namespace Selnebex.Elvono.Data.Impl.MySqlClient
{
  class MySqlTable : Selnebex.Elvono.Data.Impl.Common.Table, ITable
  {
    #region Static Fields

    private static readonly ILog LOGGER = LogManager.GetLogger(typeof(MySqlTable));

    #endregion

    #region Constructors

    internal MySqlTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider) : base(tableName, tableSchema, connection, escapeProvider)
    { }

    #endregion

    /// <summary>
    /// Values are bound as command parameters and are not spliced into the SQL text.
    /// </summary>
    private static void AddParameter(IDbCommand command, string parameterName, object value)
    {
      IDbDataParameter parameter = command.CreateParameter();
      parameter.ParameterName = parameterName;
      parameter.Value = value;
      command.Parameters.Add(parameter);
    }

    protected override IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection)
    {
      List<IReferenceKey> referenceKeys = new List<IReferenceKey>();

      try
      {
        // The aliases give the result the PKTABLE_NAME/FKTABLE_NAME shape read below;
        // REFERENCED_TABLE_NAME = @tableName selects keys in other tables that point at this one.
        var query = "SELECT TABLE_NAME FKTABLE_NAME, COLUMN_NAME FKCOLUMN_NAME, REFERENCED_TABLE_NAME PKTABLE_NAME, REFERENCED_COLUMN_NAME PKCOLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE WHERE CONSTRAINT_SCHEMA = @constraintSchema AND REFERENCED_TABLE_NAME = @tableName";
        IDbCommand command = CommandFactory.Create(query, connection);
        command.CommandType = CommandType.Text;
        AddParameter(command, "@constraintSchema", connection.Database);
        AddParameter(command, "@tableName", Name);

        // Opens the connection unless it is already open; disposing the reader with
        // CloseConnection closes it again.
        if (ConnectionState.Open != connection.State)
        {
          connection.Open();
        }

        using (IDataReader dataReader = command.ExecuteReader(CommandBehavior.CloseConnection))
        {
          while (dataReader.Read())
          {
            string primaryTableName = dataReader["PKTABLE_NAME"] as String;
            string primaryColumnName = dataReader["PKCOLUMN_NAME"] as String;
            string foreignTableName = dataReader["FKTABLE_NAME"] as String;
            string foreignColumnName = dataReader["FKCOLUMN_NAME"] as String;

            // Rows with any null or empty name are skipped; a DBNull value becomes null through
            // 'as String'.
            if (!String.IsNullOrEmpty(primaryTableName) &&
                !String.IsNullOrEmpty(primaryColumnName) &&
                !String.IsNullOrEmpty(foreignTableName) &&
                !String.IsNullOrEmpty(foreignColumnName))
            {
              referenceKeys.Add(new ReferenceKey(primaryTableName, primaryColumnName, foreignTableName, foreignColumnName));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOGGER.Error(ex.Message, ex);
        // Any failure clears partial results, so callers get either every reference key or none.
        referenceKeys.Clear();
      }
      return referenceKeys;
    }

    protected override IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection)
    {
      List<IForeignKey> foreignKeys = new List<IForeignKey>();

      try
      {
        // Same query filtered on TABLE_NAME instead, which gives the keys this table holds to
        // other tables.
        var query = "SELECT TABLE_NAME FKTABLE_NAME, COLUMN_NAME FKCOLUMN_NAME, REFERENCED_TABLE_NAME PKTABLE_NAME, REFERENCED_COLUMN_NAME PKCOLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE WHERE CONSTRAINT_SCHEMA = @constraintSchema AND TABLE_NAME = @tableName";
        IDbCommand command = CommandFactory.Create(query, connection);
        command.CommandType = CommandType.Text;
        AddParameter(command, "@constraintSchema", connection.Database);
        AddParameter(command, "@tableName", Name);

        if (ConnectionState.Open != connection.State)
        {
          connection.Open();
        }

        using (IDataReader dataReader = command.ExecuteReader(CommandBehavior.CloseConnection))
        {
          while (dataReader.Read())
          {
            string primaryTableName = dataReader["PKTABLE_NAME"] as String;
            string primaryColumnName = dataReader["PKCOLUMN_NAME"] as String;
            string foreignTableName = dataReader["FKTABLE_NAME"] as String;
            string foreignColumnName = dataReader["FKCOLUMN_NAME"] as String;

            // Primary-key and unique-constraint rows also match this query, but their REFERENCED_
            // columns are NULL and read as null, so only real foreign keys pass.
            if (!String.IsNullOrEmpty(primaryTableName) && 
                !String.IsNullOrEmpty(primaryColumnName) && 
                !String.IsNullOrEmpty(foreignTableName) && 
                !String.IsNullOrEmpty(foreignColumnName))
            {
              foreignKeys.Add(new ForeignKey(primaryTableName, primaryColumnName, foreignTableName, foreignColumnName));
             }
          }
        }
      }
      catch (Exception ex)
      {
        LOGGER.Error(ex.Message, ex);
        // As with reference keys, a failure returns an empty list and not a partial one.
        foreignKeys.Clear();
      }
      return foreignKeys;
    }

    protected override IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection)
    {
      List<IPrimaryKey> primaryKeys = new List<IPrimaryKey>();

      // MySQL names every primary key constraint 'PRIMARY', so this selects the key columns; a
      // composite key yields one row per column.
      var query = "SELECT TABLE_NAME table_name, COLUMN_NAME column_name FROM information_schema.KEY_COLUMN_USAGE WHERE CONSTRAINT_SCHEMA = @constraintSchema AND TABLE_NAME = @tableName AND CONSTRAINT_NAME = 'PRIMARY'";
      IDbCommand command = CommandFactory.Create(query, connection);
      command.CommandType = CommandType.Text;
      AddParameter(command, "@constraintSchema", connection.Database);
      AddParameter(command, "@tableName", Name);

      // The connection is opened outside the try, so a failure to open reaches the caller and is
      // not logged.
      if (ConnectionState.Open != connection.State)
      {
        connection.Open();
      }

      try
      {
        using (IDataReader dataReader = command.ExecuteReader(CommandBehavior.CloseConnection))
        {
          while (dataReader.Read())
          {
            string tableName = dataReader["table_name"] as String;
            string columnName = dataReader["column_name"] as String;

            if (!String.IsNullOrEmpty(tableName) && !String.IsNullOrEmpty(columnName))
            {
              primaryKeys.Add(new PrimaryKey(tableName, columnName));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Read errors are logged and, unlike the two key queries above, partial results are kept.
        LOGGER.Error(ex.Message, ex);
      }
      return primaryKeys;
    }
  }
}
