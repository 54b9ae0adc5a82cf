/*
 * Reads key metadata for one table through OLE DB schema rowsets and keeps only rows that concern
 * this table's Name. Primary keys come from the Primary_Keys rowset. Foreign and reference keys
 * both come from the Foreign_Keys rowset, matched on the foreign-key table and on the primary-key
 * table respectively. Each method returns an empty list for a connection that is not an
 * OleDbConnection, opens the connection if needed and closes it in finally, logging any error and
 * returning the keys gathered so far.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using log4net;
using Selnebex.Elvono.Data.Impl.Common;

#endregion

namespace Selnebex.Elvono.Data.Impl.OleDbClient
{
  class OleDbTable : Common.Table, ITable
  {
    #region Static Fields

    private static readonly ILog LOGGER = LogManager.GetLogger(typeof(OleDbTable));

    #endregion

    #region Constructors

    internal OleDbTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider) : base(tableName, tableSchema, connection, escapeProvider) { }
    #endregion

    protected override IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection)
    {
      List<IPrimaryKey> primaryKeys = new List<IPrimaryKey>();

      // Schema rowsets need OleDbConnection.GetOleDbSchemaTable, so any other connection type gets
      // no keys.
      OleDbConnection oleDbConnection = connection as OleDbConnection;
      if (null == oleDbConnection)
      {
        return primaryKeys;
      }

      try
      {
        if (ConnectionState.Open != oleDbConnection.State)
        {
          connection.Open();
        }
        // An empty restriction array asks for the whole rowset across all tables; filtering
        // happens below on TABLE_NAME.
        DataTable primaryKeyTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { });

        foreach (DataRow primaryKeyRow in primaryKeyTable.Rows)
        {
          var tableName = primaryKeyRow["TABLE_NAME"] as String;
          var columnName = primaryKeyRow["COLUMN_NAME"] as String;

          // The comparison is ordinal and case-sensitive, so a row whose table name differs only
          // in case is skipped.
          if (Name.Equals(tableName))
          {
            primaryKeys.Add(new Common.PrimaryKey(tableName, columnName));
          }
        }
      }
      catch (Exception ex)
      {
        LOGGER.Error(ex);
      }
      finally
      {
        // The connection is closed whether or not this method opened it, so a connection passed in
        // open comes back closed.
        if (oleDbConnection.State != ConnectionState.Closed)
        {
          oleDbConnection.Close();
        }
      }
      return primaryKeys;
    }

    protected override IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection)
    {
      List<IForeignKey> foreignKeys = new List<IForeignKey>();

      OleDbConnection oleDbConnection = connection as OleDbConnection;
      if (null == oleDbConnection)
      {
        return foreignKeys;
      }

      try
      {
        if (ConnectionState.Open != oleDbConnection.State)
        {
          connection.Open();
        }
        DataTable foreignKeyTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { });

        foreach (DataRow foreignKeyRow in foreignKeyTable.Rows)
        {
          var primaryTableName = foreignKeyRow["PKTABLE_NAME"] as String;
          var primaryColumnName = foreignKeyRow["PKCOLUMN_NAME"] as String;
          var foreignTableName = foreignKeyRow["FKTABLE_NAME"] as String;
          var foreignColumnName = foreignKeyRow["FKCOLUMN_NAME"] as String;

          // Foreign keys are the rows where this table holds the referencing column.
          if (Name.Equals(foreignTableName))
          {
            // The rowset has one row per column pair, so a composite key becomes several
            // ForeignKey objects.
            ForeignKey foreignKey = new Common.ForeignKey(primaryTableName, primaryColumnName, foreignTableName, foreignColumnName);
            foreignKeys.Add(foreignKey);
          }
        }
      }
      catch (Exception ex)
      {
        LOGGER.Error(ex);
      }
      finally
      {
        if (oleDbConnection.State != ConnectionState.Closed)
        {
          oleDbConnection.Close();
        }
      }
      return foreignKeys;
    }

    protected override IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection)
    {
      List<IReferenceKey> referenceKeys = new List<IReferenceKey>();

      OleDbConnection oleDbConnection = connection as OleDbConnection;
      if (null == oleDbConnection)
      {
        return referenceKeys;
      }

      try
      {
        if (ConnectionState.Open != oleDbConnection.State)
        {
          connection.Open();
        }
        DataTable referenceKeyTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { });

        foreach (DataRow referenceKeyRow in referenceKeyTable.Rows)
        {
          var primaryTableName = referenceKeyRow["PKTABLE_NAME"] as String;
          var primaryColumnName = referenceKeyRow["PKCOLUMN_NAME"] as String;
          var foreignTableName = referenceKeyRow["FKTABLE_NAME"] as String;
          var foreignColumnName = referenceKeyRow["FKCOLUMN_NAME"] as String;

          // Same rowset as GetForeignKeys, but matched on the referenced table, which gives keys
          // in other tables that point at this one.
          if (Name.Equals(primaryTableName))
          {
            ReferenceKey referenceKey = new ReferenceKey(primaryTableName, primaryColumnName, foreignTableName, foreignColumnName);
            referenceKeys.Add(referenceKey);
          }
        }
      }
      catch (Exception ex)
      {
        // Unlike the MySQL version, partial results are not cleared when an error occurs.
        LOGGER.Error(ex);
      }
      finally
      {
        if (oleDbConnection.State != ConnectionState.Closed)
        {
          oleDbConnection.Close();
        }
      }
      return referenceKeys;
    }
  }
}
