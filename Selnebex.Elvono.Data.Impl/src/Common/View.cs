/*
 * Subclasses such as Table reuse Connection and CommandFactory to run their own queries on the
 * same connection. Columns builds its list on first read and keeps it, even when empty; the query
 * asks for schema only, so no rows are fetched.
 */
#region using directives

using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A view, or the base of a table: its columns come from the schema table of a query on it,
  /// less the hidden key columns that a provider adds to it.
  /// </summary>
  internal class View : IView
  {
    #region Fields

    private readonly string _name;
    private readonly string _schema;
    private readonly IDbConnection _connection;
    private readonly IEscapeProvider _escapeProvider;
    private readonly CommandFactory _commandFactory = new CommandFactory();
    private List<IColumn> _columns;

    #endregion

    #region Constructors

    internal View(string name, string schema, IDbConnection connection, IEscapeProvider escapeProvider)
    {
      _name = name;
      _schema = schema;
      _connection = connection;
      _escapeProvider = escapeProvider;
    }

    #endregion

    public string Name
    {
      get { return _name; }
    }

    public string Schema
    {
      get { return _schema; }
    }

    protected IDbConnection Connection
    {
      get { return _connection; }
    }

    protected CommandFactory CommandFactory
    {
      get { return _commandFactory; }
    }

    public IEnumerable<IColumn> Columns
    {
      get { return _columns ?? (_columns = GetColumns()); }
    }

    private List<IColumn> GetColumns()
    {
      List<IColumn> columns = new List<IColumn>();
      ColumnFactory columnFactory = new ColumnFactory();
      // Only the name is escaped and the schema is not used: with escapes "[" and "]" and the name
      // Orders, the query is SELECT * FROM [Orders].
      string query = string.Format("SELECT * FROM {0}{1}{2}", _escapeProvider.BeginEscape, Name, _escapeProvider.EndEscape);
      IDbCommand command = CommandFactory.Create(query, Connection);

      if (ConnectionState.Open != Connection.State)
      {
        Connection.Open();
      }

      // KeyInfo adds key metadata to the schema table, which can bring in the hidden key columns;
      // CloseConnection closes the connection when the reader is disposed, whether or not it was
      // open before.
      using (IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo | CommandBehavior.CloseConnection))
      {
        DataTable schemaTable = reader.GetSchemaTable();
        foreach (DataRow row in schemaTable.Rows)
        {
          Column column = columnFactory.Create(Connection, row, schemaTable.Columns);
          // Hidden columns are left out, so Columns can hold fewer entries than the schema table
          // has rows.
          if (!column.IsHidden)
          {
            columns.Add(column);
          }
        }
      }
      return columns;
    }
  }
}
