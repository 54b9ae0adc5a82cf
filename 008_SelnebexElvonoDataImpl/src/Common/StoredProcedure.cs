#region using directives

using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A stored procedure whose parameters are read once through the ParameterFactory.
  /// </summary>
  internal abstract class StoredProcedure : IStoredProcedure
  {
    private readonly string _name;
    private readonly IDbConnection _connection;
    private readonly IDataTypeMappingService _dataTypeMappingService;
    private readonly CommandFactory _commandFactory = new CommandFactory();
    private List<IParameter> _parameters;

    protected StoredProcedure(string name, IDbConnection connection, IDataTypeMappingService dataTypeMappingService)
    {
      _name = name;
      _connection = connection;
      _dataTypeMappingService = dataTypeMappingService;
    }

    public string Name
    {
      get { return _name; }
    }

    protected CommandFactory CommandFactory
    {
      get { return _commandFactory; }
    }

    public IEnumerable<IParameter> Parameters
    {
      get { return _parameters ?? (_parameters = GetParameters()); }
    }

    /// <summary>
    /// Creates the query of the parameters with the columns that the ParameterFactory reads.
    /// </summary>
    protected abstract IDbCommand CreateParametersCommand(IDbConnection connection);

    private List<IParameter> GetParameters()
    {
      List<IParameter> parameters = new List<IParameter>();
      ParameterFactory parameterFactory = new ParameterFactory(_dataTypeMappingService);
      IDbCommand command = CreateParametersCommand(_connection);

      if (ConnectionState.Open != _connection.State)
      {
        _connection.Open();
      }

      using (IDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
      {
        while (reader.Read())
        {
          parameters.Add(parameterFactory.Create(_connection, reader));
        }
      }
      return parameters;
    }

  }
}
