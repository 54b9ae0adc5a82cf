#region Using

using System;
using System.Collections.Generic;
using System.Text;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Database.Entities;

#endregion

namespace Elvono.Persistence.Database.Filters
{
    /// <summary>
    /// A filter which checks if a value is in a list of real values.
    /// </summary>
    [Serializable]
    public class InFilter : IFilter
    {
        #region Prviate Fields

        /// <summary>
        /// Private backing field for <see cref="EntityType"/>
        /// </summary>
        private readonly Type _entityType;

        /// <summary>
        /// Private backing field for <see cref="Name"/>
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Private backing field for <see cref="Values"/>
        /// </summary>
        private readonly List<object> _values = new List<object>();

        #endregion
        
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="InFilter"/> class.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <exception cref="ArgumentNullException">if entityType is null</exception>
        /// <exception cref="ArgumentException">if propertyName is null or empty</exception>
        public InFilter(Type entityType, string propertyName)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            if(string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("propertyName is NULL or EMPTY");
            }

            _entityType = entityType;
            _name = propertyName;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public Type EntityType
        {
            get
            {
                return _entityType;
            }
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>The values.</value>
        public IEnumerable<object> Values
        {
            get
            {
                return _values;
            }
        }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        /// <value>The property name.</value>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Generates a Where-In clause
        /// </summary>
        public string ToString(IFilterContext context)
        {
            if(!Values.GetEnumerator().MoveNext())
            {
                return string.Empty;
            }

            if (!context.ContainsEntityFilterType(this.EntityType))
            {
                context.AddEntityFilterType(this.EntityType);
            }

            EntityTableNameService tableNameService = new EntityTableNameService();
            string tableName = tableNameService.GetTableName(EntityType);

            var concatenatedParameterNames = new StringBuilder();
            foreach (var setValue in Values)
            {
                IParameter parameter = context.NewParameter();
                context.AddParameter(parameter);
                parameter.Value = setValue;
                concatenatedParameterNames.Append(string.Format(",{0}", context.GetQueryParameterName(parameter.ParameterName)));
            }

            concatenatedParameterNames.Remove(0, 1);

            string leftSide = string.Format("{0}.{1}", context.EscapeValue(tableName), context.EscapeValue(Name));

            return string.Format("({0} IN ({1}))", leftSide, concatenatedParameterNames);
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">if value is null</exception>
        public void AddValue(object value)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            _values.Add(value);
        }
        #endregion
    }
}
