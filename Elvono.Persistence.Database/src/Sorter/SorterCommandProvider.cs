/*
 * Gives a sorter the entity type it sorts and escapes names in the dialect of a stored data
 * configuration, keeping all three constructor arguments in read-only fields for its lifetime.
 */
using System;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Sorter;

namespace Elvono.Persistence.Database.Sorter
{
    /// <summary>
    /// Gives a sorter the sorted entity type and the escapes of the configured database.
    /// </summary>
    [Serializable]
    internal class SorterCommandProvider : ISorterCommandProvider
    {
        readonly Type _entityType;
        readonly IDataConfiguration _configuration;
        readonly QueryEscapeService _queryEscapeService;

        public SorterCommandProvider(Type entityType, IDataConfiguration configuration, QueryEscapeService queryEscapeService)
        {
            _entityType = entityType;
            _configuration = configuration;
            _queryEscapeService = queryEscapeService;
        }

        public Type EntityType
        {
            get { return _entityType; }
        }

        public string EscapeValue(string valueToEscape)
        {
            // Each call passes the same configuration, so every table and column name in one ORDER
            // BY clause is quoted alike.
            return _queryEscapeService.EscapeValue(valueToEscape, _configuration);
        }
    }
}
