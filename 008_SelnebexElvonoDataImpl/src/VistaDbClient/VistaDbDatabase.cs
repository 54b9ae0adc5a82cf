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
        
        public VistaDbDatabase(IDataTypeMappingService dataTypeMappingService, IEscapeProvider escapeProvider) : base(new VistaDBConnection(), dataTypeMappingService, escapeProvider)
        {
        }

        protected override IEnumerable<ITable> GetTables()
        {
            List<TableNameSchemaItem> _TablesNameAndSchema = new List<TableNameSchemaItem>();
            List<ITable> _RetVal = new List<ITable>();
            System.Data.IDbCommand _TableCommand = new VistaDBCommand("select [name] from [database schema] where typeid = @typeid");
            _TableCommand.Connection = Connection;
            _TableCommand.CommandType = System.Data.CommandType.Text;
            _TableCommand.Parameters.Add(new VistaDBParameter("@typeid", 1));

            System.Data.IDataReader _TableReader = null;
            try
            {
                if(Connection.State==System.Data.ConnectionState.Closed)
                {
                    Connection.Open();
                }
                _TableReader = _TableCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                while(_TableReader.Read())
                {
                    string _TableName=_TableReader["name"].ToString();
                    string _SchemaName=string.Empty;
                    TableNameSchemaItem item=new TableNameSchemaItem(_TableName.Trim(), _SchemaName.Trim());
                    _TablesNameAndSchema.Add(item);
                }
            }
            catch (Exception x)
            {
                LOGGER.Error(x.Message, x);
                throw;
            }
            finally
            {
                if(_TableReader != null && !_TableReader.IsClosed)
                {
                    _TableReader.Close();
                }
                if(Connection.State != System.Data.ConnectionState.Closed)
                {
                    Connection.Close();
                }
            }

            _TablesNameAndSchema.Sort(this);
            foreach (var item in _TablesNameAndSchema)
            {
                try
                {
                    VistaDbTable _Table = new VistaDbTable(item.TableName, item.TableSchema, Connection, EscapeProvider);
                    _RetVal.Add(_Table);
                }
                catch(Exception x)
                {
                    LOGGER.Error(x.Message, x);
                }
            }
            return _RetVal;
        }

        protected override IEnumerable<IView> GetViews()
        {
            return new List<IView>(0);
        }

        protected override IEnumerable<IStoredProcedure> GetStoredProcedures()
        {
            return new List<IStoredProcedure>(0);
        }
    }
}
