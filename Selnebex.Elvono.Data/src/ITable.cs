using System.Collections.Generic;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A table of a database with its columns and keys.
    /// </summary>
    public interface ITable
    {
        string Name { get; }

        IEnumerable<IColumn> Columns { get; }

        IEnumerable<IPrimaryKey> PrimaryKeys { get; }

        IEnumerable<IForeignKey> ForeignKeys { get; }
    }
}
