/*
 * Picks an escape provider for a connection by the class of its underlying ADO.NET connection, and
 * returns a shared instance for each supported database kind.
 */
using System;
using Elvono.Persistence.Database.QueryEscapeProviders;

namespace Elvono.Persistence.Database {
  [Serializable]
  public class QueryEscapeProviderFactory : IQueryEscapeProviderFactory {
    public IQueryEscapeProvider Create(IConnection connection) {
      Connection dbConnection = connection as Connection;

      // Only the concrete Connection wrapper exposes InnerConnection, so any other IConnection
      // implementation is rejected.
      if (null == dbConnection) {
        throw new NotSupportedException("Only Type Connection is supported");
      }

      Type innerConnectionType = dbConnection.InnerConnection.GetType();

      // Matching uses the lowercased simple type name, so a class named SqlConnection matches in
      // any namespace.
      switch (innerConnectionType.Name.ToLower()) {
        case "sqlconnection":
          return SqlClientQueryEscapeProvider.Instance;
        case "oracleconnection":
          return OracleQueryEscapeProvider.Instance;
        case "mysqlconnection":
          return MySqlQueryEscapeProvider.Instance;
        case "oledbconnection":
          return OleDbQueryEscapeProvider.Instance;
        case "sqliteconnection":
          return SQLiteQueryEscapeProvider.Instance;
        case "vistadbconnection":
          return VistaDBQueryEscapeProvider.Instance;
        default:
          // The message reports the wrapper's type, not the inner connection type that failed to
          // match.
          throw new NotSupportedException(
            string.Format("Connection '{0}' is not supported",
                          connection.GetType()));
      }
    }
  }
}
