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
            string tableName;
            if (Attribute.IsDefined(dataObjectType, typeof(TableAttribute)))
            {
                TableAttribute attribute;
                //Kolekcja atrybutów relacyjnych przypisanych do modelu obiektów
                object[] attributes = dataObjectType.GetCustomAttributes(typeof(TableAttribute), false);
                foreach (object untypedAttribute in attributes)
                {
                    attribute = (TableAttribute) untypedAttribute;
                    tableName = attribute.Name;
                    return tableName;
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
            string schemaName;
            if (Attribute.IsDefined(dataObjectType, typeof(TableAttribute)))
            {
                TableAttribute attribute;
                //Kolekcja atrybutów relacyjnych przypisanych do modelu obiektów
                object[] attributes = dataObjectType.GetCustomAttributes(typeof(TableAttribute), false);
                foreach (object untypedAttribute in attributes)
                {
                    attribute = (TableAttribute) untypedAttribute;
                    schemaName = attribute.Schema;
                    return schemaName;
                }
            }
            return null;
        }
    }
}
