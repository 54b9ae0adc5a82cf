/*
 * Supplies the Oracle quoting tokens through one shared instance: identifiers are wrapped in
 * double quotes and parameter names take a colon prefix.
 */
using System;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    /// <summary>
    /// Provides escaped sql-code for Oracle
    /// </summary>
    [Serializable]
    internal class OracleQueryEscapeProvider : IQueryEscapeProvider
    {
        static readonly OracleQueryEscapeProvider _instance = new OracleQueryEscapeProvider();

        private OracleQueryEscapeProvider() { }

        public static OracleQueryEscapeProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Begin and end are the same character, so a name such as Orders becomes "Orders".
        /// </summary>
        string IQueryEscapeProvider.BeginEscape
        {
            get { return "\""; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return "\""; }
        }

        string IQueryEscapeProvider.ParameterEscape
        {
            get { return ":"; }
        }
    }
}
