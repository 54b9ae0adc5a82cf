using System.Collections.Generic;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// The schema of a live database, read once and kept until <see cref="Reset"/>.
    /// </summary>
    public interface IDatabase
    {
        IEnumerable<ITable> Tables { get; }

        IEnumerable<IView> Views { get; }

        IEnumerable<IStoredProcedure> StoredProcedures { get; }

        void Reset();
    }
}
