/*
 * Lists a VistaDB database's tables by querying its [database schema] catalog for rows with typeid
 * 1, then wraps each name in a VistaDbTable. Every table gets an empty schema name, and the list
 * is sorted with the base Database object as comparer. The catalog query opens the shared
 * Connection when it is closed and always closes it before the tables are built. Views and stored
 * procedures always come back as empty lists.
 */
using System;
using System.Collections.Generic;
using Selnebex.Elvono.Data.Impl.Common;
using VistaDB.Provider;
using log4net;

namespace Selnebex.Elvono.Data.Impl.VistaDbClient
{
    internal class VistaDbDatabase : Database
    {
        private static readonly ILog LOGGER=LogManager.GetLogger(typeof(VistaDbDatabase));
        
        /// <summary>
        /// Each instance creates its own VistaDBConnection and hands it to the base class, which
        /// exposes it as Connection for the queries below and for every table built here.
        /// </summary>
        public VistaDbDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new VistaDBConnection(), dataTypeMappingService, escapeProvider)
        {
        }

        protected override IEnumerable<ITable> GetTables()
        {
            List<TableNameSchemaItem> tableNameSchemaItems = new List<TableNameSchemaItem>();
            List<ITable> tables = new List<ITable>();
            System.Data.IDbCommand command = new VistaDBCommand("select [name] from [database schema] where typeid = @typeid");
            command.Connection = Connection;
            command.CommandType = System.Data.CommandType.Text;
            // The type filter is bound as a parameter rather than written into the SQL text.
            command.Parameters.Add(new VistaDBParameter("@typeid", 1));

            System.Data.IDataReader reader = null;
            try
            {
                if(Connection.State==System.Data.ConnectionState.Closed)
                {
                    Connection.Open();
                }
                // CloseConnection makes closing the reader close the connection as well.
                reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                while(reader.Read())
                {
                    string tableName=reader["name"].ToString();
                    // This catalog supplies no schema name, so every item is stored with an empty
                    // schema.
                    string schemaName=string.Empty;
                    TableNameSchemaItem item=new TableNameSchemaItem(tableName.Trim(), schemaName.Trim());
                    tableNameSchemaItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex.Message, ex);
                throw;
            }
            finally
            {
                // The reader is null when Open or ExecuteReader threw, so it is checked before
                // Close.
                if(reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // This also closes the connection when the reader was never created and
                // CloseConnection could not take effect.
                if(Connection.State != System.Data.ConnectionState.Closed)
                {
                    Connection.Close();
                }
            }

            // Sort(this) uses the base Database as the IComparer, so the order of the returned
            // tables follows its comparison.
            tableNameSchemaItems.Sort(this);
            foreach (var item in tableNameSchemaItems)
            {
                // A table whose constructor throws is logged and left out, so one bad table does
                // not stop the rest from loading.
                try
                {
                    VistaDbTable table = new VistaDbTable(item.TableName, item.TableSchema, Connection, EscapeProvider);
                    tables.Add(table);
                }
                catch(Exception ex)
                {
                    LOGGER.Error(ex.Message, ex);
                }
            }
            return tables;
        }

        protected override IEnumerable<IView> GetViews()
        {
            // An empty list rather than null, so callers can enumerate the result without a null
            // check.
            return new List<IView>(0);
        }

        protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
        {
            return new List<IStoredProcedure>(0);
        }
    }
}
