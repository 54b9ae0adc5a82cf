namespace Selnebex.Elvono.Data.Impl
{
  /// <summary>
  /// The quotes that a database puts around a name.
  /// </summary>
  internal class EscapeProvider : IEscapeProvider
  {
    private readonly string _beginEscape;
    private readonly string _endEscape;

    internal EscapeProvider(string beginEscape, string endEscape)
    {
      _beginEscape = beginEscape;
      _endEscape = endEscape;
    }

    public string BeginEscape
    {
      get { return _beginEscape; }
    }

    public string EndEscape
    {
      get { return _endEscape; }
    }
  }
}
