namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// The quotes that a database puts around a name.
    /// </summary>
    public interface IEscapeProvider
    {
        string BeginEscape { get; }

        string EndEscape { get; }
    }
}
