/*
 * Builds and runs parameterized INSERT, UPDATE and DELETE statements for one entity type inside a
 * caller's transaction, driven by the column metadata it is given. Each operation asks
 * FilterConnectionService whether the connection needs named placeholders. It then builds the SQL
 * text from escaped column names via the two static pair builders, and creates one parameter per
 * placeholder in the same order, reading the entity's storage fields by reflection. Auto-increment
 * columns are left out of the INSERT column list and the SET list, and primary keys form the WHERE
 * clause. Mapped CLR types set the DbType of ADO.NET-backed parameters, and the command's affected
 * row count is returned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Database.Filters;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Manages the persistance of entities affecting the data store directly.
    /// </summary>
    [Serializable]
    public class EntityTextPersistorProvider : IEntityPersistor
    {
        #region Statements

        /// <summary>
        /// Filled with the escaped table name, the comma-joined column list and the comma-joined
        /// placeholder list that Insert concatenates from GetColumnParameterDictionary.
        /// </summary>
        private const string INSERT_STATEMENT = "INSERT INTO {0} ({1}) VALUES ({2})";

        private const string SEPARATED_PARAMETER_NAME = "{0}{1}param_{2}";

        private const string PARAMETER_NAME = "{0}param_{1}";

        private const string KEY_PARAMETER_NAME = "{0}keyparam_{1}";

        private const string UPDATE_STATEMENT = "UPDATE {0} SET {1} WHERE {2}";

        private const string DELETE_STATEMENT = "DELETE FROM {0} WHERE {1}";

        #endregion Statements

        #region Fields

        /// <summary>
        /// Static, so one map is shared by every instance once DbTypeMapper has built it.
        /// </summary>
        private static IDictionary<Type, DbType> _dbTypeMapper;

        private readonly IEntityMetaData _entityMetaData;

        private readonly IQueryEscapeProvider _queryEscapeProvider;

        private readonly QueryEscapeService _queryEscapeService = new QueryEscapeService();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityTextPersistorProvider"/> class.
        /// </summary>
        /// <param name="entityMetaData">The entity meta data.</param>
        /// <param name="queryEscapeProvider">The query escape provider.</param>
        public EntityTextPersistorProvider(IEntityMetaData entityMetaData, IQueryEscapeProvider queryEscapeProvider)
        {
            _entityMetaData = entityMetaData;
            _queryEscapeProvider = queryEscapeProvider;
        }

        #endregion Constructors

        #region Properties

        private QueryEscapeService QueryEscapeService
        {
            get
            {
                return _queryEscapeService;
            }
        }

        /// <summary>
        /// Gets the column types mapper.
        /// </summary>
        /// <value>The column types mapper.</value>
        public IDictionary<Type, DbType> DbTypeMapper
        {
            get
            {
                // Built on first use and kept in the static field; later calls from any instance
                // return the same dictionary.
                if (_dbTypeMapper == null)
                {
                    IDictionary<Type, DbType> dbTypeMapper = new Dictionary<Type, DbType>();
                    dbTypeMapper.Add(typeof(Boolean), DbType.Boolean);
                    dbTypeMapper.Add(typeof(Byte), DbType.Byte);
                    dbTypeMapper.Add(typeof(Byte[]), DbType.Binary);
                    dbTypeMapper.Add(typeof(DateTime), DbType.DateTime);
                    dbTypeMapper.Add(typeof(DateTimeOffset), DbType.DateTimeOffset);
                    dbTypeMapper.Add(typeof(Decimal), DbType.Decimal);
                    dbTypeMapper.Add(typeof(Double), DbType.Double);
                    dbTypeMapper.Add(typeof(Single), DbType.Single);
                    dbTypeMapper.Add(typeof(Guid), DbType.Guid);
                    dbTypeMapper.Add(typeof(Int16), DbType.Int16);
                    dbTypeMapper.Add(typeof(Int32), DbType.Int32);
                    // Lookups use the exact FieldInfo.FieldType, so nullable value types
                    // (Nullable<T>) and types not listed here find no entry and keep whatever
                    // DbType the provider gives the parameter.
                    dbTypeMapper.Add(typeof(Object), DbType.Object);
                    dbTypeMapper.Add(typeof(String), DbType.String);
                    dbTypeMapper.Add(typeof(TimeSpan), DbType.Time);
                    dbTypeMapper.Add(typeof(UInt16), DbType.UInt16);
                    dbTypeMapper.Add(typeof(UInt32), DbType.UInt32);
                    dbTypeMapper.Add(typeof(UInt64), DbType.UInt64);
                    _dbTypeMapper = dbTypeMapper;
                }
                return _dbTypeMapper;
            }
        }

        private IQueryEscapeProvider QueryEscapeProvider
        {
            get
            {
                return _queryEscapeProvider;
            }
        }

        /// <summary>
        /// Gets the entity meta data.
        /// </summary>
        /// <value>The entity meta data.</value>
        public IEntityMetaData EntityMetaData
        {
            get
            {
                return _entityMetaData;
            }
        }

        #endregion Properties

        #region Methods

        int IEntityPersistor.Insert(IEntity entity, ITransaction transaction)
        {
            FilterConnectionService filterConnectionService = new FilterConnectionService();
            // False for OleDb and SQLite connections, where each placeholder is just the escape
            // marker and binding is by position, so the parameters below must be added in column
            // order.
            bool isParameterNameRequired = filterConnectionService.IsParameterNameRequired(transaction.Connection);
            // With "," as separator the pairs look like ("[Name]", "@param_0") and (",[Age]",
            // ",@param_1"), so plain concatenation of keys and of values gives ready comma lists.
            IEnumerable<KeyValuePair<string, string>> columnsValues = GetColumnParameterDictionary(
                this.EntityMetaData,
                QueryEscapeProvider,
                QueryEscapeService,
                ",",
                isParameterNameRequired);
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            foreach (KeyValuePair<string, string> columnsValue in columnsValues)
            {
                columns.Append(columnsValue.Key);
                values.Append(columnsValue.Value);
            }

            using (ICommand command = transaction.Connection.CreateCommand())
            {
                command.Transaction = transaction;
                string escapedTableName = QueryEscapeService.EscapeValue(EntityMetaData.Table.Name, QueryEscapeProvider);
                command.CommandText = string.Format(INSERT_STATEMENT, escapedTableName, columns, values);
                Type type = entity.GetType();
                int index = 0;
                // Same Columns order and same auto-increment skip as GetColumnParameterDictionary,
                // so index 0, 1, 2 lines up with param_0, param_1, param_2 in the SQL text.
                foreach (ColumnAttribute column in EntityMetaData.Columns)
                {
                    if (!column.IsAutoIncrement)
                    {
                        // Reads the field named by column.Storage through reflection instead of
                        // going through the property.
                        FieldInfo fieldInfo = EntityValueAssignProvider.GetStorageField(type, column.Storage);
                        object value = fieldInfo.GetValue(entity);
                        IParameter parameter = command.CreateParameter();
                        parameter.ParameterName = string.Format(PARAMETER_NAME, QueryEscapeProvider.ParameterEscape, index++);
                        // Null field values become DBNull so the provider writes SQL NULL.
                        parameter.Value = value ?? DBNull.Value;
                        command.AddParameter(parameter);
                        // DbType is only set when the parameter is the Parameter type exposing an
                        // underlying ADO.NET parameter; other parameter implementations keep their
                        // own defaults.
                        Parameter adoNetParameter = parameter as Parameter;
                        if (adoNetParameter != null)
                        {
                            DbType dbType;
                            if (DbTypeMapper.TryGetValue(fieldInfo.FieldType, out dbType))
                            {
                                adoNetParameter.GetDbParameter().DbType = dbType;
                            }
                        }
                    }
                }
                return command.ExecuteNonQuery();
            }
        }

        int IEntityPersistor.Update(IEntity entity, ITransaction transaction)
        {
            FilterConnectionService filterConnectionService = new FilterConnectionService();
            bool isParameterNameRequired = filterConnectionService.IsParameterNameRequired(transaction.Connection);
            StringBuilder columns = new StringBuilder();
            StringBuilder keys = new StringBuilder();
            Type type = entity.GetType();
            // An empty separator leaves each pair bare; the comma is added here and the leading
            // one is cut off when the command text is built.
            foreach (KeyValuePair<string, string> value in GetColumnParameterDictionary(EntityMetaData, QueryEscapeProvider, QueryEscapeService, string.Empty, isParameterNameRequired))
            {
                columns.Append(string.Format(",{0}={1}", value.Key, value.Value));
            }
            // Every key gets a " AND " prefix; removing the first five characters later leaves
            // "[Id]=@keyparam_0 AND [Ver]=@keyparam_1".
            foreach (KeyValuePair<string, string> value in GetPrimaryKeyColumnParameterDictionary(EntityMetaData, QueryEscapeProvider, string.Empty, isParameterNameRequired))
            {
                keys.Append(string.Format(" AND {0}={1}", value.Key, value.Value));
            }

            using (ICommand command = transaction.Connection.CreateCommand())
            {
                command.Transaction = transaction;
                string escapedTableName = QueryEscapeService.EscapeValue(this.EntityMetaData.Table.Name, QueryEscapeProvider);
                // When there are no non-auto-increment columns or no primary keys, the builder is
                // empty and Remove throws ArgumentOutOfRangeException before anything is sent.
                command.CommandText = string.Format(UPDATE_STATEMENT, escapedTableName, columns.ToString().Remove(0, 1), keys.ToString().Remove(0, 5));
                int index = 0;
                // Primary key columns that are not auto-increment also appear in the SET list, so
                // they are bound here as param_n as well as below as keyparam_n.
                foreach (ColumnAttribute column in EntityMetaData.Columns)
                {
                    if (!column.IsAutoIncrement)
                    {
                        FieldInfo fieldInfo = EntityValueAssignProvider.GetStorageField(type, column.Storage);
                        object value = fieldInfo.GetValue(entity);
                        IParameter parameter = command.CreateParameter();
                        parameter.ParameterName = string.Format(PARAMETER_NAME, QueryEscapeProvider.ParameterEscape, index++);
                        parameter.Value = value ?? DBNull.Value;
                        command.AddParameter(parameter);
                        Parameter adoNetParameter = parameter as Parameter;
                        if (adoNetParameter != null)
                        {
                            DbType dbType;
                            if (DbTypeMapper.TryGetValue(fieldInfo.FieldType, out dbType))
                            {
                                adoNetParameter.GetDbParameter().DbType = dbType;
                            }
                        }
                    }
                }

                // Key indexes restart at zero because they feed the separate keyparam_ names.
                index = 0;
                foreach (ColumnAttribute column in EntityMetaData.PrimaryKeys)
                {
                    FieldInfo fieldInfo = EntityValueAssignProvider.GetStorageField(type, column.Storage);
                    object value = fieldInfo.GetValue(entity);
                    IParameter parameter = command.CreateParameter();
                    parameter.ParameterName = string.Format(KEY_PARAMETER_NAME, QueryEscapeProvider.ParameterEscape, index++);
                    parameter.Value = value ?? DBNull.Value;
                    command.AddParameter(parameter);
                    Parameter adoNetParameter = parameter as Parameter;
                    if (adoNetParameter != null)
                    {
                        DbType dbType;
                        if (DbTypeMapper.TryGetValue(fieldInfo.FieldType, out dbType))
                        {
                            adoNetParameter.GetDbParameter().DbType = dbType;
                        }
                    }
                }
                return command.ExecuteNonQuery();
            }
        }

        int IEntityPersistor.Delete(IEntity entity, ITransaction transaction)
        {
            FilterConnectionService filterConnectionService = new FilterConnectionService();
            bool isParameterNameRequired = filterConnectionService.IsParameterNameRequired(transaction.Connection);
            StringBuilder keys = new StringBuilder();
            Type type = entity.GetType();
            foreach (KeyValuePair<string, string> value in GetPrimaryKeyColumnParameterDictionary(EntityMetaData, QueryEscapeProvider, string.Empty, isParameterNameRequired))
            {
                keys.Append(string.Format(" AND {0}={1}", value.Key, value.Value));
            }

            using (ICommand command = transaction.Connection.CreateCommand())
            {
                command.Transaction = transaction;
                string escapedTableName = QueryEscapeService.EscapeValue(EntityMetaData.Table.Name, QueryEscapeProvider);
                command.CommandText = string.Format(DELETE_STATEMENT, escapedTableName, keys.ToString().Remove(0, 5));
                int index = 0;
                foreach (ColumnAttribute column in EntityMetaData.PrimaryKeys)
                {
                    FieldInfo fieldInfo = EntityValueAssignProvider.GetStorageField(type, column.Storage);
                    object value = fieldInfo.GetValue(entity);
                    IParameter parameter = command.CreateParameter();
                    parameter.ParameterName = string.Format(KEY_PARAMETER_NAME, QueryEscapeProvider.ParameterEscape, index++);
                    parameter.Value = value ?? DBNull.Value;
                    command.AddParameter(parameter);
                    Parameter adoNetParameter = parameter as Parameter;
                    if (adoNetParameter != null)
                    {
                        DbType dbType;
                        if (DbTypeMapper.TryGetValue(fieldInfo.FieldType, out dbType))
                        {
                            adoNetParameter.GetDbParameter().DbType = dbType;
                        }
                    }
                }
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns one (escaped column name, placeholder) pair per non-auto-increment column in
        /// ordinal order, each prefixed with the separator. When names are required the placeholder
        /// is "param_n"; otherwise it is only the escape marker, bound by position.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> GetColumnParameterDictionary(
            IEntityMetaData metaData,
            IQueryEscapeProvider queryEscapeProvider,
            QueryEscapeService queryEscapeService,
            string separator,
            bool isParameterNameRequired)
        {
            List<KeyValuePair<string, string>> columns = new List<KeyValuePair<string, string>>();
            int parameterSuffix = 0;
            foreach (ColumnAttribute column in metaData.Columns)
            {
                if (!column.IsAutoIncrement)
                {
                    string key = string.Format("{0}{1}", separator, queryEscapeService.EscapeValue(column.Name, queryEscapeProvider));
                    string value = isParameterNameRequired ? string.Format(SEPARATED_PARAMETER_NAME, separator, queryEscapeProvider.ParameterEscape, parameterSuffix++) : string.Format("{0}{1}", separator, queryEscapeProvider.ParameterEscape);
                    KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(key, value);
                    columns.Add(keyValuePair);
                }
            }
            KeyValuePair<string, string> pair;
            // A successful MoveNext means the list is non-empty; only the first pair loses its
            // separator, so joining all pairs gives "a,b,c". An empty list is returned as is.
            if (columns.GetEnumerator().MoveNext())
            {
                pair = columns[0];
                string key = pair.Key.Remove(0, separator.Length);
                string value = pair.Value.Remove(0, separator.Length);
                columns[0] = new KeyValuePair<string, string>(key, value);
            }
            return columns;
        }

        private static IEnumerable<KeyValuePair<string, string>> GetPrimaryKeyColumnParameterDictionary(
            IEntityMetaData metaData,
            IQueryEscapeProvider queryEscapeProvider,
            string separator,
            bool isParameterNameRequired)
        {
            List<KeyValuePair<string, string>> columns = new List<KeyValuePair<string, string>>();
            int keyParameterSuffix = 0;
            foreach (ColumnAttribute column in metaData.PrimaryKeys)
            {
                string key = string.Format("{0}{1}{2}{3}", separator, queryEscapeProvider.BeginEscape, column.Name, queryEscapeProvider.EndEscape);
                // This literal pattern has to stay in step with KEY_PARAMETER_NAME, or the WHERE
                // placeholders will not bind to the key parameters.
                string value = isParameterNameRequired ? string.Format("{0}{1}keyparam_{2}", separator, queryEscapeProvider.ParameterEscape, keyParameterSuffix++)
                                                       : string.Format("{0}{1}", separator, queryEscapeProvider.ParameterEscape);
                KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(key, value);
                columns.Add(keyValuePair);
            }
            KeyValuePair<string, string> pair;
            if (columns.GetEnumerator().MoveNext())
            {
                pair = columns[0];
                var key = pair.Key.Remove(0, separator.Length);
                var value = pair.Value.Remove(0, separator.Length);
                columns[0] = new KeyValuePair<string, string>(key, value);
            }
            return columns;
        }

        #endregion Methods
    }
}
