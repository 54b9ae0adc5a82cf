/*
 * Supplies the SQL Server quoting tokens through one shared instance: identifiers are wrapped in
 * square brackets and parameter names take an @ prefix.
 */
using System;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    /// <summary>
    /// Provides escaped sql-code for SQL Server
    /// </summary>
    [Serializable]
    internal class SqlClientQueryEscapeProvider : IQueryEscapeProvider
    {
        static readonly SqlClientQueryEscapeProvider _instance = new SqlClientQueryEscapeProvider();

        private SqlClientQueryEscapeProvider() { }

        public static SqlClientQueryEscapeProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Members are implemented explicitly, so callers read them through IQueryEscapeProvider
        /// rather than through the class type that Instance returns.
        /// </summary>
        string IQueryEscapeProvider.BeginEscape
        {
            get { return "["; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return "]"; }
        }

        string IQueryEscapeProvider.ParameterEscape
        {
            get { return "@"; }
        }
    }
}
