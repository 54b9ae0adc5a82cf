using System;
using System.Collections.Generic;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Allows getting metadata of an entity.
    /// </summary>
    public interface IEntityMetaData
    {
        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>The table.</value>
        TableAttribute Table
        {
            get;
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The columns.</value>
        IEnumerable<ColumnAttribute> Columns
        {
            get;
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        /// <value>The primary keys.</value>
        IEnumerable<ColumnAttribute> PrimaryKeys
        {
            get;
        }
        
        /// <summary>
        /// Gets the foreign keys.
        /// </summary>
        /// <value>The foreign keys.</value>
        IEnumerable<ColumnAttribute> ForeignKeys
        {
            get;
        }

        /// <summary>
        /// Determines whether this instance has primary keys.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has primary keys; otherwise, <c>false</c>.
        /// </returns>
        bool HasPrimaryKey
        {
            get;
        }

        /// <summary>
        /// Determines whether this instance has foreign keys.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has foreign keys; otherwise, <c>false</c>.
        /// </returns>
        bool HasForeignKey
        {
            get;
        }

        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        Type EntityType
        {
            get;
        }
    }
}
