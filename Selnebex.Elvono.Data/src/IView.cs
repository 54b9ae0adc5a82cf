using System.Collections.Generic;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A view of a database with its columns.
    /// </summary>
    public interface IView
    {
        string Name { get; }

        IEnumerable<IColumn> Columns { get; }
    }
}
