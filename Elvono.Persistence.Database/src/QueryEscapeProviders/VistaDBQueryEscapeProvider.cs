/*
 * Supplies VistaDB escaping through one shared instance: identifiers go in square brackets and
 * parameters take an @ prefix. The values are exposed only through the IQueryEscapeProvider
 * interface.
 */
using System;

namespace Elvono.Persistence.Database.QueryEscapeProviders
{
    [Serializable]
    // ReSharper disable InconsistentNaming
    internal class VistaDBQueryEscapeProvider : IQueryEscapeProvider
    {
        private const string _BeginEscape = "[";
        private const string _EndEscape = "]";
        private const string _ParameterEscape = "@";


        #region Singleton

        private static readonly VistaDBQueryEscapeProvider _instance = new VistaDBQueryEscapeProvider();

        public static VistaDBQueryEscapeProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The private constructor makes Instance the only object, created when the class is first
        /// initialized.
        /// </summary>
        private VistaDBQueryEscapeProvider() { }

        #endregion

        #region IQueryEscapeProvider Members

        string IQueryEscapeProvider.BeginEscape
        {
            get { return _BeginEscape; }
        }

        string IQueryEscapeProvider.EndEscape
        {
            get { return _EndEscape; }
        }

        string IQueryEscapeProvider.ParameterEscape
        {
            get { return _ParameterEscape; }
        }

        #endregion
    }
}
// ReSharper restore InconsistentNaming
