/*
 * Provider subclasses supply the procedure name, connection, type mapping, parameters query and
 * the name under which that query takes the procedure's name. Parameters runs the query on first
 * read and keeps the list, so later reads do not touch the database.
 */
#region using directives

using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A stored procedure whose parameters are read once through the ParameterFactory, from a query
  /// that takes the procedure's name as its one parameter.
  /// </summary>
  internal abstract class StoredProcedure : IStoredProcedure
  {
    private readonly string _name;
    private readonly IDbConnection _connection;
    private readonly IDataTypeMappingService _dataTypeMappingService;
    private readonly string _parametersQuery;
    private readonly string _parameterName;
    private readonly CommandFactory _commandFactory = new CommandFactory();
    private List<IParameter> _parameters;

    protected StoredProcedure(string name, IDbConnection connection, IDataTypeMappingService dataTypeMappingService,
                              string parametersQuery, string parameterName)
    {
      _name = name;
      _connection = connection;
      _dataTypeMappingService = dataTypeMappingService;
      _parametersQuery = parametersQuery;
      _parameterName = parameterName;
    }

    public string Name
    {
      get { return _name; }
    }

    public IEnumerable<IParameter> Parameters
    {
      // An empty list is non-null, so a procedure without parameters is still queried only once.
      get { return _parameters ?? (_parameters = GetParameters()); }
    }

    private List<IParameter> GetParameters()
    {
      List<IParameter> parameters = new List<IParameter>();
      ParameterFactory parameterFactory = new ParameterFactory(_dataTypeMappingService);
      IDbCommand command = _commandFactory.Create(_parametersQuery, _connection);
      _commandFactory.AddParameter(command, _parameterName, Name);

      if (ConnectionState.Open != _connection.State)
      {
        _connection.Open();
      }

      // CloseConnection closes the connection when the reader is disposed, including a connection
      // that was already open before this call.
      using (IDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
      {
        while (reader.Read())
        {
          // The factory reads the reader's current row, giving one parameter per row, and also
          // gets the connection.
          parameters.Add(parameterFactory.Create(_connection, reader));
        }
      }
      return parameters;
    }
  }
}
