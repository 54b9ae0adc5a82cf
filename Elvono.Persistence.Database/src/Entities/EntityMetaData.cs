using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Base meta data of entity.
    /// </summary>
    [Serializable]
    public class EntityMetaData : IEntityMetaData
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Type _entityType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SortedList<int, ColumnAttribute> _columns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SortedList<int, ColumnAttribute> _foreignKeys;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SortedList<int, ColumnAttribute> _primaryKeys;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TableAttribute _table;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityMetaData"/> class.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        public EntityMetaData(Type entityType)
        {
            _entityType = entityType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>The table.</value>
        public TableAttribute Table
        {
            get
            {
                if (_table == null && Attribute.IsDefined(EntityType, typeof(TableAttribute)))
                {
                    //Kolekcja atrybutów relacyjnych przypisanych do modelu obiektów
                    object[] attributes = EntityType.GetCustomAttributes(typeof(TableAttribute), false);
                    foreach (object untypedAttribute in attributes)
                    {
                        _table = (TableAttribute) untypedAttribute;
                        break;
                    }
                }
                return _table;
            }
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public IEnumerable<ColumnAttribute> Columns
        {
            get
            {
                if (_columns == null)
                {
                    SortedList<int, ColumnAttribute> columns = new SortedList<int, ColumnAttribute>();
                    foreach (PropertyInfo property in EntityType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (Attribute.IsDefined(property, typeof(ColumnAttribute)))
                        {
                            ColumnAttribute column = (ColumnAttribute) Attribute.GetCustomAttribute(property, typeof(ColumnAttribute));
                            columns.Add(column.Ordinal, column);
                        }
                    }
                    _columns = columns;
                }
                return _columns.Values;
            }
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        /// <value>The primary keys.</value>
        public IEnumerable<ColumnAttribute> PrimaryKeys
        {
            get
            {
                if (_primaryKeys == null)
                {
                    _primaryKeys = new SortedList<int, ColumnAttribute>();
                    foreach (ColumnAttribute column in Columns)
                    {
                        if (column.IsPrimaryKey)
                        {
                            _primaryKeys.Add(column.Ordinal, column);
                        }
                    }
                }
                return _primaryKeys.Values;
            }
        }

        /// <summary>
        /// Gets the foregin keys.
        /// </summary>
        /// <value>The foregin keys.</value>
        public IEnumerable<ColumnAttribute> ForeignKeys
        {
            get
            {
                if (_foreignKeys == null)
                {
                    _foreignKeys = new SortedList<int, ColumnAttribute>();
                    foreach (ColumnAttribute column in Columns)
                    {
                        if (column.IsForeignKey)
                        {
                            _foreignKeys.Add(column.Ordinal, column);
                        }
                    }
                }
                return _foreignKeys.Values;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has primary key.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has primary key; otherwise, <c>false</c>.
        /// </value>
        public bool HasPrimaryKey
        {
            get
            {
                return PrimaryKeys.GetEnumerator().MoveNext();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has foreign key.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has foreign key; otherwise, <c>false</c>.
        /// </value>
        public bool HasForeignKey
        {
            get
            {
                return ForeignKeys.GetEnumerator().MoveNext();
            }
        }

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

        #endregion
    }
}
