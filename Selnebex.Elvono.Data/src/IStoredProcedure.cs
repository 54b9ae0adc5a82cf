using System.Collections.Generic;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A stored procedure of a database with its parameters.
    /// </summary>
    public interface IStoredProcedure
    {
        string Name { get; }

        IEnumerable<IParameter> Parameters { get; }
    }
}
