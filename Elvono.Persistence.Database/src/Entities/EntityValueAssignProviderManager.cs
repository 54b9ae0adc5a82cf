/*
 * Caches one EntityValueAssignProvider per entity type in a single process-wide instance, so every
 * caller gets the same provider for a type; it is built on the first request.
 */
using System;
using System.Collections.Generic;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Keeps one <see cref="EntityValueAssignProvider"/> per entity type.
    /// </summary>
    public class EntityValueAssignProviderManager
    {
        static readonly EntityValueAssignProviderManager _instance = new EntityValueAssignProviderManager();

        readonly Dictionary<Type, IEntityValueAssignProvider> _providers = new Dictionary<Type, IEntityValueAssignProvider>();

        EntityValueAssignProviderManager()
        {
        }

        public static EntityValueAssignProviderManager Instance
        {
            get { return _instance; }
        }

        public IEntityValueAssignProvider GetProvider(Type entityType)
        {
            // The lock covers both TryGetValue and Add, so two threads asking first for one type
            // cannot both construct a provider or make Add throw on a duplicate key.
            lock (_providers)
            {
                IEntityValueAssignProvider provider;
                if (!_providers.TryGetValue(entityType, out provider))
                {
                    provider = new EntityValueAssignProvider(entityType);
                    _providers.Add(entityType, provider);
                }
                return provider;
            }
        }
    }
}
