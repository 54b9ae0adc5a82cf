/*
 * Supplies the SQLite quoting tokens through one shared instance: identifiers are wrapped in
 * double quotes and parameters are marked with a question mark.
 */
using System;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    /// <summary>
    /// Provides escaped sql-code for SQLite
    /// </summary>
    [Serializable]
    internal class SQLiteQueryEscapeProvider : IQueryEscapeProvider
    {
        static readonly SQLiteQueryEscapeProvider _instance = new SQLiteQueryEscapeProvider();

        private SQLiteQueryEscapeProvider() { }

        public static SQLiteQueryEscapeProvider Instance
        {
            get { return _instance; }
        }

        string IQueryEscapeProvider.BeginEscape
        {
            get { return "\""; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return "\""; }
        }

        /// <summary>
        /// A bare ? is a positional placeholder, so parameters bind in the order they appear in the
        /// statement text.
        /// </summary>
        string IQueryEscapeProvider.ParameterEscape
        {
            get { return "?"; }
        }
    }
}
