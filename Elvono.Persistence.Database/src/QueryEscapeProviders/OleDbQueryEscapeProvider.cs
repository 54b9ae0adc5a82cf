/*
 * Supplies the OLE DB quoting tokens through one shared instance: identifiers are wrapped in
 * square brackets and parameters are marked with a question mark.
 */
using System;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    /// <summary>
    /// Provides escaped sql-code for OLE DB sources
    /// </summary>
    [Serializable]
    internal class OleDbQueryEscapeProvider : IQueryEscapeProvider
    {
        static readonly OleDbQueryEscapeProvider _instance = new OleDbQueryEscapeProvider();

        private OleDbQueryEscapeProvider() { }

        public static OleDbQueryEscapeProvider Instance
        {
            get { return _instance; }
        }

        string IQueryEscapeProvider.BeginEscape
        {
            get { return "["; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return "]"; }
        }

        /// <summary>
        /// OLE DB binds a bare ? by position, so parameters must be added in the order they appear
        /// in the statement.
        /// </summary>
        string IQueryEscapeProvider.ParameterEscape
        {
            get { return "?"; }
        }
    }
}
