/*
 * Builds a SELECT command for one record type: the type's table name comes from a shared name
 * service and is wrapped in the configured escape markers, and the command is created on the
 * configured connection. The WHERE text is produced by the filter, which is given the command
 * object itself, and the ORDER BY text by the sorter. The clauses are appended in FROM, WHERE,
 * ORDER BY order. A null filter or sorter simply leaves its clause out.
 */
namespace Elvono.Persistence.Database.Entities
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;

    using Elvono.Persistence.Filters;
    using Elvono.Persistence.Sorter;

    #endregion Using Directives

    [Serializable]
    internal class EntitySelectCommandProvider
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const string selectStatementFormatString = "SELECT {0}{1}{2}.*";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly IEntityTableNameService tableNameService = new EntityTableNameService();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IDataConfiguration _configuration;

        public EntitySelectCommandProvider(IDataConfiguration configuration)
        {
            this._configuration = configuration;
        }

        public IDataConfiguration Configuration
        {
            get { return this._configuration; }
        }

        internal ICommand CreateSelectCommand(Type entityType, IFilter filter, ISorter sorter)
        {
            string tableName = EntitySelectCommandProvider.tableNameService.GetTableName(entityType);

            // Fails before any command is created. GetFromText below does not check again, because
            // it only receives this same type.
            if (tableName == null)
            {
                throw new NullReferenceException("Cannot detect Tablename");
            }

            var commandText = new StringBuilder(string.Format(EntitySelectCommandProvider.selectStatementFormatString, this.Configuration.BeginEscape, tableName, this.Configuration.EndEscape));
            var command = this.Configuration.Connection.CreateCommand();
            // The connection is set on the command explicitly, so it always runs on the configured
            // connection.
            command.Connection = this.Configuration.Connection;

            // A single-element list, shared by the filter context and the FROM builder so both see
            // the same table set.
            IList<Type> entityFromTypes = new List<Type>();
            entityFromTypes.Add(entityType);

            // Built before CommandText is assigned. The filter receives the live command rather
            // than a string.
            var whereText = GetWhereText(entityFromTypes, filter, command, this.Configuration);
            var fromText = GetFromText(entityFromTypes, this.Configuration);
            var orderByText = GetOrderByText(sorter, entityType, this.Configuration);

            commandText.Append(fromText);
            commandText.Append(whereText);
            commandText.Append(orderByText);

            command.CommandText = commandText.ToString();
            return command;
        }

        private static string GetFromText(IEnumerable<Type> entityFromTypes, IDataConfiguration configuration)
        {
            var collectionSeparator = ",";
            var fromCommandTexts = new StringBuilder();
            foreach (var entityType in entityFromTypes)
            {
                // The separator goes before every name, and the leading one is stripped
                // afterwards, e.g. ",[A],[B]" becomes "[A],[B]".
                fromCommandTexts.Append(collectionSeparator);
                var tableName = string.Format("{0}{1}{2}", configuration.BeginEscape, EntitySelectCommandProvider.tableNameService.GetTableName(entityType), configuration.EndEscape);
                fromCommandTexts.Append(tableName);
            }
            // An empty list leaves nothing to strip and gives " FROM ".
            if (fromCommandTexts.Length > 1)
            {
                fromCommandTexts.Remove(0, 1);
            }
            return string.Format(" FROM {0}", fromCommandTexts);
        }

        private static string GetWhereText(IList<Type> entityFromTypes, IFilter filter, ICommand selectCommand, IDataConfiguration configuration)
        {
            if (filter == null)
            {
                return string.Empty;
            }
            IFilterContext filterCommandProvider = new Filters.FilterCommandProvider(selectCommand, configuration, entityFromTypes);
            return string.Format(" WHERE {0}", filter.ToString(filterCommandProvider));
        }

        private static string GetOrderByText(ISorter sorter, Type entityType, IDataConfiguration configuration)
        {
            if (sorter == null)
            {
                return string.Empty;
            }
            ISorterCommandProvider sorterCommandProvider = new Sorter.SorterCommandProvider(entityType, configuration, new QueryEscapeService());
            // Appended exactly as returned. No space or ORDER BY keyword is added here.
            return sorter.ToString(sorterCommandProvider);
        }
    }
}
