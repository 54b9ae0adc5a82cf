/*
 * Supplies key metadata for one VistaDB table: primary keys come from the table schema's
 * Identities, and foreign and reference keys are always empty.
 */
#region using directives

using System.Collections.Generic;
using System.Data;
using VistaDB.Provider;

#endregion

namespace Selnebex.Elvono.Data.Impl.VistaDbClient
{
  class VistaDbTable : Selnebex.Elvono.Data.Impl.Common.Table, ITable
  {
    internal VistaDbTable(string tableName, string tableSchema, IDbConnection connection, IEscapeProvider escapeProvider) : base(tableName, tableSchema, connection, escapeProvider)
    {
    }

    protected override IEnumerable<IReferenceKey> GetReferenceKeys(IDbConnection connection)
    {
      return new List<IReferenceKey>(0);
    }

    protected override IEnumerable<IForeignKey> GetForeignKeys(IDbConnection connection)
    {
      return new List<IForeignKey>(0);
    }

    protected override IEnumerable<IPrimaryKey> GetPrimaryKeys(IDbConnection connection)
    {
      List<IPrimaryKey> primaryKeys = new List<IPrimaryKey>();

      VistaDBConnection vistaDbConnection = connection as VistaDBConnection;
      // Only a VistaDBConnection can read the table schema, so any other connection yields no
      // keys.
      if (null == vistaDbConnection)
      {
        return primaryKeys;
      }

      VistaDB.DDA.IVistaDBTableSchema vistaDBTableSchema = vistaDbConnection.GetTableSchema(Name);
      // Each key of the Identities dictionary is taken as a column name, so every identity column
      // becomes a PrimaryKey entry.
      foreach(string columnName in ((System.Collections.IDictionary) vistaDBTableSchema.Identities).Keys)
      {
        primaryKeys.Add(new Common.PrimaryKey(Name, columnName));
      }
      return primaryKeys;
    }
  }
}
