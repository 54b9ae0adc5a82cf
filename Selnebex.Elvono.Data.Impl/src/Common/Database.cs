/*
 * Holds what each provider's database shares: its connection, data type mapping, name escapes and
 * a command factory for subclasses. Tables, Views and StoredProcedures each call their abstract
 * Get method on first read and keep the result; Reset drops all three, so the next read of each
 * calls its Get method again. Compare lets table name items be sorted by name.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A database whose tables, views and stored procedures are read once and kept until Reset.
  /// </summary>
  internal abstract class Database : IDatabase, IComparer<TableNameSchemaItem>
  {
    #region Fields

    private readonly IDbConnection _connection;
    private readonly IDataTypeMappingService _dataTypeMappingService;
    private readonly IEscapeProvider _escapeProvider;
    private readonly CommandFactory _commandFactory = new CommandFactory();
    private IEnumerable<ITable> _tables;
    private IEnumerable<IView> _views;
    private IEnumerable<IStoredProcedure> _storedProcedures;

    #endregion

    #region Constructors

    /// <summary>
    /// DatabaseFactory sets the connection string on this connection after construction, so a
    /// subclass must pass a created, non-null connection.
    /// </summary>
    protected Database(IDbConnection connection, IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider)
    {
      _connection = connection;
      _dataTypeMappingService = dataTypeMappingService;
      _escapeProvider = escapeProvider;
    }

    #endregion

    public IDbConnection Connection
    {
      get { return _connection; }
    }

    public IDataTypeMappingService DataTypeMappingService
    {
      get { return _dataTypeMappingService; }
    }

    public IEscapeProvider EscapeProvider
    {
      get { return _escapeProvider; }
    }

    protected CommandFactory CommandFactory
    {
      get { return _commandFactory; }
    }

    public IEnumerable<ITable> Tables
    {
      // The cache relies on a non-null result: an empty list is kept, while a null from GetTables
      // makes every read call it again.
      get { return _tables ?? (_tables = GetTables()); }
    }

    public IEnumerable<IView> Views
    {
      get { return _views ?? (_views = GetViews()); }
    }

    public IEnumerable<IStoredProcedure> StoredProcedures
    {
      get { return _storedProcedures ?? (_storedProcedures = GetStoredProcedures()); }
    }

    public void Reset()
    {
      _tables = null;
      _views = null;
      _storedProcedures = null;
    }

    /// <summary>
    /// Ordinal and case-insensitive: "orders" and "Orders" give 0, and "Account" sorts before
    /// "orders".
    /// </summary>
    public int Compare(TableNameSchemaItem x, TableNameSchemaItem y)
    {
      return string.Compare(x.TableName, y.TableName, StringComparison.OrdinalIgnoreCase);
    }

    protected abstract IEnumerable<ITable> GetTables();

    protected abstract IEnumerable<IView> GetViews();

    protected abstract IEnumerable<IStoredProcedure> GetStoredProcedures();
  }
}
