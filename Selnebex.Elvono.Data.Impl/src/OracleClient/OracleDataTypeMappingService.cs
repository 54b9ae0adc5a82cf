/*
 * Maps an Oracle data type name to the CLR type used for a parameter; ToUpper makes the match
 * case-insensitive.
 */
#region using directives

using System;

#endregion

namespace Selnebex.Elvono.Data.Impl.OracleClient
{
  class OracleDataTypeMappingService : IDataTypeMappingService
  {
    public Type GetParameterType(string typeName)
    {
      // A null name throws NullReferenceException here, before the NotSupportedException below is
      // reached.
      switch (typeName.ToUpper())
      {
        case "RAW":
          return typeof(byte[]);
        case "CHAR":
          return typeof(string);
        case "DATE":
          return typeof(DateTime);
        case "DECIMAL":
          return typeof(decimal);
        case "FLOAT":
          return typeof(float);
        case "INT":
          return typeof(int);
        case "BLOB":
          return typeof(byte[]);
        case "LONG RAW":
          return typeof(byte[]);
        case "LONG":
          return typeof(string);
        case "CLOB":
          return typeof(string);
        case "NCLOB":
          return typeof(string);
        // INTEGER, SMALLINT and NUMBER all map to decimal while INT maps to int, so 'integer' and
        // 'int' give different types.
        case "INTEGER":
          return typeof(decimal);
        case "NUMBER":
          return typeof(decimal);
        case "SMALLINT":
          return typeof(decimal);
        case "VARCHAR":
          return typeof(string);
        case "VARCHAR2":
          return typeof(string);
        case "NVARCHAR2":
          return typeof(string);
      }
      // Any name not listed above, such as 'TIMESTAMP', ends here.
      throw new NotSupportedException(String.Format("Type '{0}' is not supported", typeName));
    }
  }
}
