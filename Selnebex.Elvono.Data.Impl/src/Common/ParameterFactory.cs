/*
 * Turns the current record of a parameter-metadata reader into a provider-specific Parameter,
 * choosing SQL Server or Oracle by the runtime type of the connection. Both paths read the same
 * four named fields and pass the shared data-type mapping service to the new parameter. The reader
 * must already be positioned on a record, because Create reads it without calling Read, and any
 * other connection type, including null, throws NotSupportedException.
 */
using System.Data;
using Selnebex.Elvono.Data.Impl.OracleClient;
using Selnebex.Elvono.Data.Impl.SqlClient;
using OracleParameter=Selnebex.Elvono.Data.Impl.OracleClient.OracleParameter;
using SqlConnection=System.Data.SqlClient.SqlConnection;
using OracleConnection=System.Data.OracleClient.OracleConnection;

namespace Selnebex.Elvono.Data.Impl.Common
{
    using System;
    
    internal class ParameterFactory
    {
        /// <summary>
        /// One mapping service is handed to every parameter this factory creates, so all of them
        /// share the same type mapping.
        /// </summary>
        private readonly IDataTypeMappingService _dataTypeMappingService;

        /// <summary>
        /// The direction value is read from the PARAMETER_TYPE column, not from a column named for
        /// direction.
        /// </summary>
        private const string DIRECTION = "PARAMETER_TYPE";
        private const string ORDINAL_POSITION = "ORDINAL_POSITION";
        private const string PARAMETER_NAME = "PARAMETER_NAME";
        private const string TYPE = "TYPE_NAME";

        public IDataTypeMappingService DataTypeMappingService{get{ return _dataTypeMappingService; }}

        public ParameterFactory(IDataTypeMappingService dataTypeMapper)
        {
            _dataTypeMappingService = dataTypeMapper;
        }

        public Parameter Create(IDbConnection connection, IDataReader reader)
        {

            // The is tests also match subclasses of these connection types, and the SQL test runs
            // first.
            if (connection is SqlConnection)
            {
                return CreateSqlParameter(reader);
            }
            if (connection is OracleConnection)
            {
                return CreateOracleParameter(reader);
            }

            throw new NotSupportedException("database is not implemented");
        }

        private Parameter CreateOracleParameter(IDataRecord reader)
        {
            // OracleParameter is the project's own class, brought in by the alias above, not the
            // System.Data.OracleClient type.
            OracleParameter oracleParameter = new OracleParameter(DataTypeMappingService);
            oracleParameter.SetParameterName(reader[PARAMETER_NAME]);
            oracleParameter.SetType(reader[TYPE]);
            oracleParameter.SetOrdinalPosition(reader[ORDINAL_POSITION]);
            oracleParameter.SetDirection(reader[DIRECTION]);
            return oracleParameter;
        }

        private Parameter CreateSqlParameter(IDataRecord reader)
        {
            // Both builders call the same setters in the same order, so any new metadata field has
            // to be added to each of them.
            SqlParameter sqlParameter = new SqlParameter(DataTypeMappingService);
            sqlParameter.SetParameterName(reader[PARAMETER_NAME]);
            sqlParameter.SetType(reader[TYPE]);
            sqlParameter.SetOrdinalPosition(reader[ORDINAL_POSITION]);
            sqlParameter.SetDirection(reader[DIRECTION]);
            return sqlParameter;
        }
    }
}
