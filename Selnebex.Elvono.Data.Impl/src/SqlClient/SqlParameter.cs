#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.SqlClient
{
  class SqlParameter : Selnebex.Elvono.Data.Impl.Common.Parameter
  {
    public SqlParameter(IDataTypeMappingService dataTypeMappingService) : base(dataTypeMappingService)
    {}

    internal override void SetDirection(object value)
    {
      if (null == value)
      {
        return;
      }

      switch (value.ToString())
      {
        case "IN":
          _direction = ParameterDirection.Input;
          break;
        case "OUT":
          _direction = ParameterDirection.Output;
          break;
        case "INOUT":
          _direction = ParameterDirection.InputOutput;
          break;
        default:
          _direction = ParameterDirection.ReturnValue;
          break;
      }
    }
  }
}
