using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Provides the functionality to assign values from data source to an entities
    /// </summary>
    [Serializable]
    public class EntityValueAssignProvider: IEntityValueAssignProvider
    {
        #region Fields

        /// <summary>
        /// Property-Field-Associations
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        readonly ReadOnlyCollection<KeyValuePair<string, FieldInfo>> _propertyFieldAssociations;

        #endregion



        #region Constructors

        /// <summary>
        /// Creates a new provider for the given entity type
        /// </summary>
        /// <param name="dataObjectType"></param>
        public EntityValueAssignProvider( Type dataObjectType )
        {
            _propertyFieldAssociations = DetectPropertyFieldAssociations( dataObjectType );
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets the Property-Field-Associations
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        ReadOnlyCollection<KeyValuePair<string, FieldInfo>> PropertyFieldAssociations
        {
            get
            {
                return _propertyFieldAssociations;
            }
        }
        #endregion



        #region Public functions

        /// <summary>
        /// Retrieves another value from a model
        /// </summary>
        /// <param name="record"></param>
        /// <param name="targetEntity"></param>
        /// <returns></returns>
        public bool Assign( IDataRecord record, IEntity targetEntity )
        {
            object value;
            //we need to assign all values out of the row
            foreach ( var propertyFieldAssociation in PropertyFieldAssociations )
            {
                value = record[ propertyFieldAssociation.Key ];

                // only assign if the value differs from DBNull.Value
                if ( DBNull.Value != value )
                {
                    try
                    {
                        propertyFieldAssociation.Value.SetValue( targetEntity, value );
                    }
                    catch ( ArgumentException )
                    {
                        var valueType = value.GetType();
                        var fieldType = propertyFieldAssociation.Value.FieldType;
                        if ( valueType != fieldType )
                        {
                            if ( !( value is IConvertible ) )
                            {
                                continue;
                            }
                            value = fieldType.IsGenericType ? Convert.ChangeType( value, fieldType.GetGenericArguments()[ 0 ] ) : Convert.ChangeType( value, fieldType );
                            propertyFieldAssociation.Value.SetValue( targetEntity, value );
                        }
                    }
                }
            }

            return true;
        }
        #endregion



        #region Protected functions

        /// <summary>
        /// Gathers all associations between fields and properties by searching ColumnAttribute
        /// </summary>
        /// <param name="dataObjectType"></param>
        /// <returns></returns>
        static ReadOnlyCollection<KeyValuePair<string, FieldInfo>> DetectPropertyFieldAssociations( Type dataObjectType )
        {
            var result = new List<KeyValuePair<string, FieldInfo>>();
            foreach ( var property in dataObjectType.GetProperties(
                                            BindingFlags.Instance |
                                            BindingFlags.Public ) )
            {
                var columnAttributes = property.GetCustomAttributes( typeof( ColumnAttribute ), false ) as ColumnAttribute[];
                foreach ( var columnAttribute in columnAttributes )
                {
                    var name = columnAttribute.Name;
                    var field = GetStorageField( dataObjectType, columnAttribute.Storage );
                    result.Add( new KeyValuePair<string, FieldInfo>( name, field ) );
                }
            }

            return new ReadOnlyCollection<KeyValuePair<string, FieldInfo>>( result );
        }

        /// <summary>
        /// Finds the private backing field on the type or, for a subclass, on the base type that
        /// declares it
        /// </summary>
        internal static FieldInfo GetStorageField( Type dataObjectType, string storage )
        {
            FieldInfo field = null;
            for ( var type = dataObjectType; field == null && type != null; type = type.BaseType )
            {
                field = type.GetField( storage, BindingFlags.Instance | BindingFlags.NonPublic );
            }
            return field;
        }

        #endregion
    }
}
