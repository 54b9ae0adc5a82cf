#region using directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A table: its columns as a view's, its keys read once through the database's own queries.
  /// </summary>
  internal abstract class Table : View, ITable
  {
    private IEnumerable<IPrimaryKey> _primaryKeys;
    private IEnumerable<IForeignKey> _foreignKeys;
    private IEnumerable<IReferenceKey> _referenceKeys;

    protected Table(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider)
      : base(tableName, tableSchema, connection, escapeProvider)
    {
    }

    public IEnumerable<IPrimaryKey> PrimaryKeys
    {
      get { return _primaryKeys ?? (_primaryKeys = ReadOpen(GetPrimaryKeys)); }
    }

    public IEnumerable<IForeignKey> ForeignKeys
    {
      get { return _foreignKeys ?? (_foreignKeys = ReadOpen(GetForeignKeys)); }
    }

    /// <summary>
    /// Gets the foreign keys of other tables that reference this table.
    /// </summary>
    public IEnumerable<IReferenceKey> ReferenceKeys
    {
      get { return _referenceKeys ?? (_referenceKeys = ReadOpen(GetReferenceKeys)); }
    }

    /// <summary>
    /// Reads keys with the connection open, as the schema collections need it, and closes it
    /// again when it was closed before.
    /// </summary>
    private T ReadOpen<T>(Func<IDbConnection, T> read)
    {
      bool mustClose = ConnectionState.Closed == Connection.State;
      if (mustClose)
      {
        Connection.Open();
      }
      try
      {
        return read(Connection);
      }
      finally
      {
        if (mustClose && ConnectionState.Closed != Connection.State)
        {
          Connection.Close();
        }
      }
    }

    protected abstract IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection);

    protected abstract IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection);

    protected abstract IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection);
  }
}
