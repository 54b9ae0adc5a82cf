#region Using

using System;

#endregion

namespace Elvono.Persistence.Database.Filters
{
    [Serializable]
    public class CompareItem
    {
        #region Fields

        /// <summary>
        /// Private field for <see cref="EntityPropertyName"/>.
        /// </summary>
        private readonly string _entityPropertyName;

        /// <summary>
        /// Private field for <see cref="EntityType"/>.
        /// </summary>
        private readonly Type _entityType;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of CompareItem
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="entityPropertyName">Name of the entity property.</param>
        /// <exception cref="ArgumentNullException"><b>ArgumentNullException</b> - entityType is <b>null</b>.</exception>
        /// <exception cref="ArgumentException"><b>ArgumentException</b> - entityPropertyName is <b>null</b>.</exception>
        public CompareItem(Type entityType, string entityPropertyName)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            if (string.IsNullOrEmpty(entityPropertyName))
            {
                throw new ArgumentException("entityPropertyName is NULL or EMPTY");
            }

            _entityType = entityType;
            _entityPropertyName = entityPropertyName;
        }

        #endregion

        /// <summary>
        /// Gets the name of the entity property.
        /// </summary>
        /// <value>The name of the entity property.</value>
        public string EntityPropertyName
        {
            get { return _entityPropertyName; }
        }

        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public Type EntityType
        {
            get { return _entityType; }
        }
    }
}
