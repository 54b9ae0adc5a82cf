#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.SqlClient
{
  class SqlStoredProcedure : Common.StoredProcedure
  {
    private const string PARAMETERS = "SELECT PARAMETER_NAME, DATA_TYPE TYPE_NAME, CAST(ORDINAL_POSITION AS VARCHAR(10)) ORDINAL_POSITION, PARAMETER_MODE PARAMETER_TYPE FROM INFORMATION_SCHEMA.PARAMETERS WHERE SPECIFIC_NAME = @procedureName AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION";

    internal SqlStoredProcedure(string name, IDbConnection connection, IDataTypeMappingService dataTypeMappingService)
      : base(name, connection, dataTypeMappingService, PARAMETERS, "@procedureName")
    {
    }
  }
}
