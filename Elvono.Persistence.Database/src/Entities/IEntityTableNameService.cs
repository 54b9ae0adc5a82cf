using System;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Looks up the tablename of an Entity.
    /// </summary>
    internal interface IEntityTableNameService
    {
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <param name="dataObjectType">Type of the data object.</param>
        /// <returns></returns>
        string GetTableName(Type dataObjectType);

        /// <summary>
        /// Gets the name of the table schema.
        /// </summary>
        /// <param name="dataObjectType">Type of the data object.</param>
        /// <returns></returns>
        string GetTableSchemaName(Type dataObjectType);
    }
}
