/*
 * Caches one EntityMetaData per entity type in a single process-wide instance, building it on the
 * first request for that type and returning the same object afterwards.
 */
using System;
using System.Collections.Generic;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Keeps one <see cref="EntityMetaData"/> per entity type.
    /// </summary>
    public class EntityMetaDataManager
    {
        static readonly EntityMetaDataManager _instance = new EntityMetaDataManager();

        readonly Dictionary<Type, EntityMetaData> _metaData = new Dictionary<Type, EntityMetaData>();

        EntityMetaDataManager()
        {
        }

        public static EntityMetaDataManager Instance
        {
            get { return _instance; }
        }

        public EntityMetaData GetEntityMetaData(Type entityType)
        {
            // Locking lookup and insert together lets concurrent first requests for a type build
            // one instance, and keeps Add from meeting a duplicate key.
            lock (_metaData)
            {
                EntityMetaData metaData;
                if (!_metaData.TryGetValue(entityType, out metaData))
                {
                    metaData = new EntityMetaData(entityType);
                    _metaData.Add(entityType, metaData);
                }
                return metaData;
            }
        }
    }
}
