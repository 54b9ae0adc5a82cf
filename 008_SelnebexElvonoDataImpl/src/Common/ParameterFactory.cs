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
        private readonly IDataTypeMappingService _DataTypeMappingService;

        private const string DIRECTION = "PARAMETER_TYPE";
        private const string ORDINAL_POSITION = "ORDINAL_POSITION";
        private const string PARAMETER_NAME = "PARAMETER_NAME";
        private const string TYPE = "TYPE_NAME";

        public IDataTypeMappingService DataTypeMappingService{get{ return _DataTypeMappingService; }}

        public ParameterFactory(IDataTypeMappingService dataTypeMapper)
        {
            _DataTypeMappingService = dataTypeMapper;
        }

        public Parameter Create(IDbConnection connection, IDataReader reader)
        {

            if (connection is SqlConnection)
            {
                return CreateSqlParameter(reader);
            }
            if (connection is OracleConnection)
            {
                return CreateOracleParmeter(reader);
            }

            throw new NotSupportedException("database is not implemented");
        }

        private Parameter CreateOracleParmeter(IDataRecord reader)
        {
            OracleParameter oracleParameter = new OracleParameter(DataTypeMappingService);
            oracleParameter.SetParameterName(reader[PARAMETER_NAME]);
            oracleParameter.SetType(reader[TYPE]);
            oracleParameter.SetOrdinalPosition(reader[ORDINAL_POSITION]);
            oracleParameter.SetDirection(reader[DIRECTION]);
            return oracleParameter;
        }

        private Parameter CreateSqlParameter(IDataRecord reader)
        {
            SqlParameter sqlparameter = new SqlParameter(DataTypeMappingService);
            sqlparameter.SetParameterName(reader[PARAMETER_NAME]);
            sqlparameter.SetType(reader[TYPE]);
            sqlparameter.SetOrdinalPosition(reader[ORDINAL_POSITION]);
            sqlparameter.SetDirection(reader[DIRECTION]);
            return sqlparameter;
        }
    }
}
