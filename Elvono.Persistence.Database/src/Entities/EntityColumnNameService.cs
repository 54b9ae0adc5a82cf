using System;
using System.Reflection;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Looks up the column name of an entity property from its <see cref="ColumnAttribute"/>.
    /// </summary>
    [Serializable]
    internal class EntityColumnNameService : IEntityColumnNameService
    {
        public string GetColumnName(Type entityType, string entityPropertyName)
        {
            PropertyInfo property = entityType.GetProperty(entityPropertyName, BindingFlags.Instance | BindingFlags.Public);
            if (property == null)
            {
                return null;
            }
            var column = (ColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnAttribute));
            return column == null ? null : column.Name;
        }
    }
}
