#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.OracleClient
{
  class OracleStoredProcedure : Common.StoredProcedure
  {
    private const string PARAMETERS = "SELECT argument_name PARAMETER_NAME, data_type TYPE_NAME, TO_CHAR(position) ORDINAL_POSITION, in_out PARAMETER_TYPE FROM user_arguments WHERE object_name = :procedureName AND argument_name IS NOT NULL ORDER BY position";

    internal OracleStoredProcedure(string name, IDbConnection connection, IDataTypeMappingService dataTypeMappingService)
      : base(name, connection, dataTypeMappingService, PARAMETERS, ":procedureName")
    {
    }
  }
}
