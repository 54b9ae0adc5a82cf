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
    private readonly IDataTypeMappingService _DataTypeMappingService;

    #endregion

    #region Methods

    internal abstract void SetDirection(object value);

    #endregion

    #region Other Public

    public IDataTypeMappingService DataTypeMappingService
    {
      get { return _DataTypeMappingService; }
    }

    #endregion

    #region Constructors

    protected Parameter(IDataTypeMappingService dataTypeMappingService)
    {
      _DataTypeMappingService = dataTypeMappingService;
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
      string sParameterName = value as String;
      if (null != sParameterName && sParameterName.StartsWith("@"))
      {
        sParameterName = sParameterName.Remove(0, 1);
      }
      _parameterName = sParameterName;
    }

    internal void SetOrdinalPosition(object value)
    {
      int iValue;
      if (Int32.TryParse(value as string, out iValue))
      {
        _ordinalPosition = iValue;
      }
    }

    internal void SetType(object value)
    {
      _dataType = DataTypeMappingService.GetParameterType(value as String);
    }
  }
}
