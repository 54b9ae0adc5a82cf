using System;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Looks up the columnname of an Entity-Property
    /// </summary>
    internal interface IEntityColumnNameService
    {
        /// <summary>
        /// Gets the columnname of an Entity-Property.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="entityPropertyName">Name of the entity property.</param>
        /// <returns></returns>
        string GetColumnName(Type entityType, string entityPropertyName);
    }
}
