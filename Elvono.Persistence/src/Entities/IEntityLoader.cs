/*
 * Loads entities of type T, optionally narrowed by a filter and ordered by a sorter. The
 * synchronous methods return their results directly. The asynchronous variants return nothing and
 * deliver their results through the two completion events instead. The new() constraint lets an
 * implementation construct each entity before filling it.
 */
using System;
using System.Collections.Generic;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Sorter;

namespace Elvono.Persistence.Entities
{
    public interface IEntityLoader<T> where T : IEntity, new()
    {
        
        IEnumerable<T> LoadEntities();
        IEnumerable<T> LoadEntities(IFilter filter);
        IEnumerable<T> LoadEntities(ISorter sorter);

        IEnumerable<T> LoadEntities(IFilter filter, ISorter sorter);

        
        /// <summary>
        /// The async overloads mirror the synchronous ones; callers subscribe to
        /// LoadEntitiesAsyncCompleted before calling them to receive the sequence.
        /// </summary>
        void LoadEntitiesAsync();
        void LoadEntitiesAsync(IFilter filter);
        void LoadEntitiesAsync(ISorter sorter);
        void LoadEntitiesAsync(IFilter filter, ISorter sorter);

        T LoadSingleEntity(IFilter filter);
        T LoadSingleEntity(ISorter sorter);
        T LoadSingleEntity(IFilter filter, ISorter sorter);

        void LoadSingleEntityAsync(IFilter filter);
        void LoadSingleEntityAsync(ISorter sorter);
        void LoadSingleEntityAsync(IFilter filter, ISorter sorter);

        /// <summary>
        /// Handlers read the loaded data from the event args' Result, which rethrows any error or
        /// cancellation.
        /// </summary>
        event EventHandler<LoadEntitiesCompletedEventArgs<T>> LoadEntitiesAsyncCompleted;
        event EventHandler<LoadSingleEntityCompletedEventArgs<T>> LoadSingleEntityAsyncCompleted;
    }
}
