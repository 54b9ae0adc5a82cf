/*
 * Holds a set of entities and writes them together. Persist reports success as a bool, and
 * ExceptionHandleType chooses whether errors propagate.
 */
using System.Collections.Generic;

namespace Elvono.Persistence.Entities
{
    public interface IEntityPersistenceManager
    {

        int Count { get; }
        void Add(IEntity entity);
        void AddRange(IEnumerable<IEntity> entities);
        bool Contains(IEntity entity);
        void Remove(IEntity entity);
        void Clear();

        bool Persist();
        bool Persist(ExceptionHandleType exceptionHandling);

        void PersistAsync();
        void PersistAsync(ExceptionHandleType exceptionHandling);
    }
}
