/*
 * Oracle parameter description whose direction is parsed from a text value; the other fields are
 * handled by the base Parameter.
 */
#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.OracleClient
{
  class OracleParameter : Selnebex.Elvono.Data.Impl.Common.Parameter
  {
    public OracleParameter(IDataTypeMappingService dataTypeMappingService) : base(dataTypeMappingService)
    {}

    internal override void SetDirection(object value)
    {
      if (null == value)
      {
        return;
      }

      // Matching is exact and case-sensitive: 'in' or any other unknown text becomes ReturnValue,
      // and a null value leaves the direction unchanged.
      switch (value.ToString())
      {
        case "IN":
          _direction = ParameterDirection.Input;
          break;
        case "OUT":
          _direction = ParameterDirection.Output;
          break;
        case "IN/OUT":
          _direction = ParameterDirection.InputOutput;
          break;
        default:
          _direction = ParameterDirection.ReturnValue;
          break;
      }
    }
  }
}
