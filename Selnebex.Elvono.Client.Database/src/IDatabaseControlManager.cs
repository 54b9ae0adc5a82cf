using System.Windows.Controls;

namespace Selnebex.Elvono.Client.Database
{
    /// <summary>
    /// Creates the detail control of an object through the first factory that works with it.
    /// </summary>
    public interface IDatabaseControlManager
    {
        UserControl Create(object @object);
    }
}
