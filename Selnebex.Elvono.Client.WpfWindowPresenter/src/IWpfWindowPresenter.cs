namespace Selnebex.Elvono.Client.WpfWindowPresenter
{
    /// <summary>
    /// Hosts a WPF element that represents a file, and hands the file operations on to it.
    /// </summary>
    public interface IWpfWindowPresenter : IWpfWindowRepresentation
    {
    }
}
