/*
 * Abstract base for a parameter description whose fields are filled from untyped schema values
 * through the internal setters. Name, ordinal position and type are handled here, and each
 * subclass decides how a direction value is read. The type setter asks the injected
 * IDataTypeMappingService to turn a provider type name into a CLR type.
 */
#region using directives

using System;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  internal abstract class Parameter : IParameter
  {
    #region Fields

    private string _parameterName;
    protected System.Data.ParameterDirection _direction;
    private int _ordinalPosition;
    protected System.Type _dataType;
    private readonly IDataTypeMappingService _dataTypeMappingService;

    #endregion

    #region Methods

    internal abstract void SetDirection(object value);

    #endregion

    #region Other Public

    public IDataTypeMappingService DataTypeMappingService
    {
      get { return _dataTypeMappingService; }
    }

    #endregion

    #region Constructors

    protected Parameter(IDataTypeMappingService dataTypeMappingService)
    {
      _dataTypeMappingService = dataTypeMappingService;
    }

    #endregion

    public string ParameterName
    {
      get { return _parameterName; }
    }

    public Type DataType
    {
      get { return _dataType; }
    }

    public int OrdinalPosition
    {
      get { return _ordinalPosition; }
    }

    public System.Data.ParameterDirection Direction
    {
      get { return _direction; }
    }

    internal void SetParameterName(object value)
    {
      string parameterName = value as String;
      if (null != parameterName && parameterName.StartsWith("@"))
      {
        parameterName = parameterName.Remove(0, 1);
      }
      _parameterName = parameterName;
    }

    internal void SetOrdinalPosition(object value)
    {
      int ordinalPosition;
      // Only a string that parses as an integer is taken; anything else, including a boxed int,
      // fails the 'as string' cast and leaves the previous position in place.
      if (Int32.TryParse(value as string, out ordinalPosition))
      {
        _ordinalPosition = ordinalPosition;
      }
    }

    internal void SetType(object value)
    {
      _dataType = DataTypeMappingService.GetParameterType(value as String);
    }
  }
}
