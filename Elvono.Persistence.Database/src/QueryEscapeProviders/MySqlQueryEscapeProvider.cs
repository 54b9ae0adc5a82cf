using System;
using System.Data.OleDb;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    /// <summary>
    /// Provides escaped sql-code for MySQL-Database
    /// </summary>
    [Serializable]
    internal class MySqlQueryEscapeProvider: IQueryEscapeProvider
    {
        /// <summary>
        /// Escape-string for parameters
        /// </summary>
        const string PARAMETER_ESCAPE = "?";
        /// <summary>
        /// Escape-string for table- and fieldnames
        /// </summary>
        const string BEGIN_ESCAPE = "";
        /// <summary>
        /// Escape-string for table- and fieldnames
        /// </summary>
        const string END_ESCAPE = "";
        /// <summary>
        /// Singleton instance
        /// </summary>
        static readonly MySqlQueryEscapeProvider _instance = new MySqlQueryEscapeProvider();

        /// <summary>
        /// Hides instance constructor because it is a singleton
        /// </summary>
        private MySqlQueryEscapeProvider()
        {
            
        }

        #region IQueryEscapeProvider Members
        string IQueryEscapeProvider.BeginEscape
        {
            get { return BEGIN_ESCAPE; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return END_ESCAPE; }
        }

        string IQueryEscapeProvider.ParameterEscape
        {
            get { return PARAMETER_ESCAPE; }
        } 
        #endregion

        /// <summary>
        /// Gets the singleton intance
        /// </summary>
        public static MySqlQueryEscapeProvider Instance
        {
            get
            {
                return _instance;
            }
        }
    }
}
