using System.Windows.Controls;

namespace Selnebex.Elvono.Client.Database
{
    /// <summary>
    /// Creates the detail control of the objects it works with.
    /// </summary>
    public interface IDatabaseControlFactory
    {
        bool WorksWith(object @object);

        UserControl Create(object @object);
    }
}
