#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.OracleClient
{
  class OracleTable : Common.QueryKeyTable, ITable
  {
    private const string PRIMARY_KEYS = "SELECT cc.table_name, cc.column_name FROM user_constraints c JOIN user_cons_columns cc ON c.constraint_name = cc.constraint_name WHERE c.constraint_type = 'P' AND c.table_name = :tableName ORDER BY cc.position";
    private const string KEYS = "SELECT fc.table_name FKTABLE_NAME, fc.column_name FKCOLUMN_NAME, pc.table_name PKTABLE_NAME, pc.column_name PKCOLUMN_NAME FROM user_constraints c JOIN user_cons_columns fc ON c.constraint_name = fc.constraint_name JOIN user_cons_columns pc ON c.r_constraint_name = pc.constraint_name AND fc.position = pc.position WHERE c.constraint_type = 'R' AND {0}.table_name = :tableName";

    internal OracleTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider)
      : base(tableName, tableSchema, connection, escapeProvider, PRIMARY_KEYS, KEYS, ":tableName")
    {
    }
  }
}
