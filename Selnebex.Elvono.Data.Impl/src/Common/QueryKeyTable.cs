#region using directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A table whose keys come from two queries that take the table's name as their one parameter:
  /// one of the primary key columns, and one of the foreign keys whose {0} is the alias of the
  /// side (fc for this table's foreign keys, pc for the keys that reference it).
  /// </summary>
  internal abstract class QueryKeyTable : Table
  {
    private readonly string _primaryKeysQuery;
    private readonly string _keysQuery;
    private readonly string _parameterName;

    protected QueryKeyTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider,
                            string primaryKeysQuery, string keysQuery, string parameterName)
      : base(tableName, tableSchema, connection, escapeProvider)
    {
      _primaryKeysQuery = primaryKeysQuery;
      _keysQuery = keysQuery;
      _parameterName = parameterName;
    }

    protected override IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection)
    {
      return ReadKeys<IPrimaryKey>(connection, _primaryKeysQuery,
                                   record => new PrimaryKey(record["table_name"].ToString(), record["column_name"].ToString()));
    }

    protected override IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection)
    {
      return ReadKeys<IForeignKey>(connection, string.Format(_keysQuery, "fc"),
                                   record => new ForeignKey(record["PKTABLE_NAME"].ToString(), record["PKCOLUMN_NAME"].ToString(),
                                                            record["FKTABLE_NAME"].ToString(), record["FKCOLUMN_NAME"].ToString()));
    }

    protected override IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection)
    {
      return ReadKeys<IReferenceKey>(connection, string.Format(_keysQuery, "pc"),
                                     record => new ReferenceKey(record["PKTABLE_NAME"].ToString(), record["PKCOLUMN_NAME"].ToString(),
                                                                record["FKTABLE_NAME"].ToString(), record["FKCOLUMN_NAME"].ToString()));
    }

    /// <summary>
    /// Reads one key per row of a query that takes this table's name as its one parameter, on the
    /// connection that Table opened for it.
    /// </summary>
    private List<T> ReadKeys<T>(IDbConnection connection, string query, Func<IDataRecord, T> create)
    {
      List<T> keys = new List<T>();
      IDbCommand command = CommandFactory.Create(query, connection);
      CommandFactory.AddParameter(command, _parameterName, Name);

      using (IDataReader reader = command.ExecuteReader())
      {
        while (reader.Read())
        {
          keys.Add(create(reader));
        }
      }
      return keys;
    }
  }
}
