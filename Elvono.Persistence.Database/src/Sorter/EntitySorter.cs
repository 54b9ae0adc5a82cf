using System;
using System.Collections.Generic;
using System.Text;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Sorter;

namespace Elvono.Persistence.Database.Sorter
{
    /// <summary>
    /// Sorts the loaded entities by one or more of their properties, in the order they are added.
    /// </summary>
    [Serializable]
    public class EntitySorter : ISorter
    {
        static readonly IEntityTableNameService _tableNameService = new EntityTableNameService();
        static readonly IEntityColumnNameService _columnNameService = new EntityColumnNameService();
        static readonly EnumDescriptionService _enumDescriptionService = new EnumDescriptionService();

        readonly List<KeyValuePair<string, SortDirection>> _properties = new List<KeyValuePair<string, SortDirection>>();

        /// <summary>
        /// Initializes a new sorter by one property.
        /// </summary>
        public EntitySorter(string propertyName, SortDirection direction)
        {
            Add(propertyName, direction);
        }

        /// <summary>
        /// Adds a property to sort by after the properties already added.
        /// </summary>
        public void Add(string propertyName, SortDirection direction)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("propertyName is NULL or EMPTY");
            }
            _properties.Add(new KeyValuePair<string, SortDirection>(propertyName, direction));
        }

        /// <summary>
        /// Generates the ORDER BY clause.
        /// </summary>
        public string ToString(ISorterCommandProvider provider)
        {
            string space = _enumDescriptionService.GetDescription(SortSeparator.Space);
            string comma = _enumDescriptionService.GetDescription(SortSeparator.Comma);
            string tableName = provider.EscapeValue(_tableNameService.GetTableName(provider.EntityType));
            var orderBy = new StringBuilder(space + "ORDER BY");
            for (int i = 0; i < _properties.Count; i++)
            {
                string columnName = _columnNameService.GetColumnName(provider.EntityType, _properties[i].Key);
                orderBy.Append(i == 0 ? space : comma + space);
                orderBy.Append(tableName + "." + provider.EscapeValue(columnName));
                orderBy.Append(space + (_properties[i].Value == SortDirection.Descending ? "DESC" : "ASC"));
            }
            return orderBy.ToString();
        }
    }
}
