using System;
using System.Reflection;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Provides additional metadata entity descriptions
    /// </summary>
    [Serializable]
    internal class EntityTableNameService : IEntityTableNameService
    {
        /// <summary>
        /// Gets the name of entity table.
        /// </summary>
        /// <param name="dataObjectType">Type of the data object.</param>
        public string GetTableName(Type dataObjectType)
        {
            if (Attribute.IsDefined(dataObjectType, typeof(TableAttribute)))
            {
                //Kolekcja atrybutów relacyjnych przypisanych do modelu obiektów
                object[] attributes = dataObjectType.GetCustomAttributes(typeof(TableAttribute), false);
                foreach (object untypedAttribute in attributes)
                {
                    return ((TableAttribute) untypedAttribute).Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the name of entity table schema.
        /// </summary>
        /// <param name="dataObjectType">Type of the data object.</param>
        public string GetTableSchemaName(Type dataObjectType)
        {
            if (Attribute.IsDefined(dataObjectType, typeof(TableAttribute)))
            {
                //Kolekcja atrybutów relacyjnych przypisanych do modelu obiektów
                object[] attributes = dataObjectType.GetCustomAttributes(typeof(TableAttribute), false);
                foreach (object untypedAttribute in attributes)
                {
                    return ((TableAttribute) untypedAttribute).Schema;
                }
            }
            return null;
        }
    }
}
