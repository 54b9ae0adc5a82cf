#region using directives

using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.SqlClient
{
  class SqlTable : Common.QueryKeyTable, ITable
  {
    private const string PRIMARY_KEYS = "SELECT kcu.TABLE_NAME table_name, kcu.COLUMN_NAME column_name FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE kcu ON tc.CONSTRAINT_NAME = kcu.CONSTRAINT_NAME AND tc.TABLE_SCHEMA = kcu.TABLE_SCHEMA WHERE tc.CONSTRAINT_TYPE = 'PRIMARY KEY' AND tc.TABLE_NAME = @tableName ORDER BY kcu.ORDINAL_POSITION";
    private const string KEYS = "SELECT fc.TABLE_NAME FKTABLE_NAME, fc.COLUMN_NAME FKCOLUMN_NAME, pc.TABLE_NAME PKTABLE_NAME, pc.COLUMN_NAME PKCOLUMN_NAME FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fc ON rc.CONSTRAINT_NAME = fc.CONSTRAINT_NAME JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pc ON rc.UNIQUE_CONSTRAINT_NAME = pc.CONSTRAINT_NAME AND fc.ORDINAL_POSITION = pc.ORDINAL_POSITION WHERE {0}.TABLE_NAME = @tableName";

    internal SqlTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider)
      : base(tableName, tableSchema, connection, escapeProvider, PRIMARY_KEYS, KEYS, "@tableName")
    {
    }
  }
}
