/*
 * Picks a provider database and its quote characters from a type key, then sets the connection
 * string on that database's connection. Only the Oracle, SqlClient and VistaDB cases pass a data
 * type mapping service; the MySQL, SQLite and OLE DB cases pass null.
 */
#region using directives

using System;
using Selnebex.Elvono.Data.Impl.MySqlClient;
using Selnebex.Elvono.Data.Impl.OleDbClient;
using Selnebex.Elvono.Data.Impl.OracleClient;
using Selnebex.Elvono.Data.Impl.SQLiteClient;
using Selnebex.Elvono.Data.Impl.SqlClient;
using Selnebex.Elvono.Data.Impl.VistaDbClient;

#endregion

namespace Selnebex.Elvono.Data.Impl
{
  /// <summary>
  /// Creates the database of a type key (the name of its provider folder, in any case) on a
  /// connection string.
  /// </summary>
  public class DatabaseFactory : IDatabaseFactory
  {
    public IDatabase Create(string type, string connectionString)
    {
      Common.Database database;
      // A null type becomes empty and falls to the default; the key is lowered, so "SqlClient"
      // selects the sqlclient case.
      switch ((type ?? string.Empty).ToLower())
      {
        case "mysqlclient":
          database = new MySqlDatabase(null, new EscapeProvider("`", "`"));
          break;
        case "sqliteclient":
          database = new SQLiteDatabase(null, new EscapeProvider("\"", "\""));
          break;
        case "oracleclient":
          database = new OracleDatabase(new OracleDataTypeMappingService(), new EscapeProvider("\"", "\""));
          break;
        case "sqlclient":
          database = new SqlDatabase(new SqlDataTypeMappingService(), new EscapeProvider("[", "]"));
          break;
        case "oledbclient":
          database = new OleDbDatabase(null, new EscapeProvider("[", "]"));
          break;
        case "vistadbclient":
          database = new VistaDbDatabase(new VistaDbDataTypeMappingService(), new EscapeProvider("[", "]"));
          break;
        default:
          throw new NotSupportedException(string.Format("Database type '{0}' is not supported", type));
      }
      // Each case builds its database without a connection string, so it is set here on the
      // database's connection.
      database.Connection.ConnectionString = connectionString;
      return database;
    }
  }
}
