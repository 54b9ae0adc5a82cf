/*
 * Keyed node collection: Contains and the indexer use a string key, while Add and Remove take the
 * node itself.
 */
using System.Collections.Generic;

namespace Selnebex.Elvono.Xml
{
    public interface INodeCollection<T> : IEnumerable<T>
        where T : class
    {
        void Add(T node);

        void Remove(T node);

        bool Contains(string id);

        void Clear();

        T this[string id]
        {
            get;
        }

        int Count { get; }
    }
}
