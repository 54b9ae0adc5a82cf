namespace Selnebex.Elvono.Client.WpfWindowPresenter
{
    /// <summary>
    /// A WPF element that loads, saves and tracks the changes of a file.
    /// </summary>
    public interface IWpfWindowRepresentation
    {
        void LoadFile(string fileName);

        void SaveFile(string filename);

        void Undo();

        bool HasFileObjectChanged { get; }
    }
}
