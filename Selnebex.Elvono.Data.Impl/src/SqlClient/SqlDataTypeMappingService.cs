#region using directives

using System;

#endregion

namespace Selnebex.Elvono.Data.Impl.SqlClient
{
  class SqlDataTypeMappingService : IDataTypeMappingService
  {
    public Type GetParameterType(string typeName)
    {
      switch (typeName.ToLower())
      {
        case "bigint":
          return typeof(long);
        case "binary":
        case "varbinary":
        case "image":
        case "timestamp":
        case "rowversion":
          return typeof(byte[]);
        case "bit":
          return typeof(bool);
        case "char":
        case "nchar":
        case "varchar":
        case "nvarchar":
        case "text":
        case "ntext":
        case "xml":
          return typeof(string);
        case "date":
        case "datetime":
        case "datetime2":
        case "smalldatetime":
          return typeof(DateTime);
        case "datetimeoffset":
          return typeof(DateTimeOffset);
        case "decimal":
        case "numeric":
        case "money":
        case "smallmoney":
          return typeof(decimal);
        case "float":
          return typeof(double);
        case "real":
          return typeof(float);
        case "int":
          return typeof(int);
        case "smallint":
          return typeof(short);
        case "tinyint":
          return typeof(byte);
        case "uniqueidentifier":
          return typeof(Guid);
        case "time":
          return typeof(TimeSpan);
        case "sql_variant":
          return typeof(object);
      }
      throw new NotSupportedException(String.Format("Type '{0}' is not supported", typeName));
    }
  }
}
