using System.Windows;

namespace Selnebex.Elvono.Client.WpfWindowPresenter
{
    /// <summary>
    /// Creates a presenter that hosts a new WPF element of type T.
    /// </summary>
    public interface IWpfWindowPresenterFactory
    {
        IWpfWindowPresenter Create<T>() where T : UIElement, new();
    }
}
