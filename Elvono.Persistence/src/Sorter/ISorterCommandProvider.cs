/*
 * Gives sorters value escaping and the entity type being sorted.
 */
using System;

namespace Elvono.Persistence.Sorter
{
    public interface ISorterCommandProvider
    {
        string EscapeValue(string valueToEscape);
        Type EntityType { get; }
    }
}
