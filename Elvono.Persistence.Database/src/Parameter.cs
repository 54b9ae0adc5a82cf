#region Using

using System;
using System.Data;

#endregion

namespace Elvono.Persistence.Database
{
    /// <summary>
    /// A parameter for a DatabaseQuery
    /// </summary>
    [Serializable]
    public class Parameter : IParameter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        internal Parameter(IDbDataParameter parameter)
        {
            _parameter = parameter;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value of the parameter
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get { return InnerParameter.Value; }
            set { InnerParameter.Value = value; }
        }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        /// <value>The name of the parameter.</value>
        public string ParameterName
        {
            get { return InnerParameter.ParameterName; }
            set { InnerParameter.ParameterName = value; }
        }

        /// <summary>
        /// Gets or sets the parameter direction.
        /// </summary>
        /// <value>The direction.</value>
        public ParameterDirection Direction
        {
            get { return InnerParameter.Direction; }
            set { InnerParameter.Direction = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the db parameter.
        /// </summary>
        /// <returns></returns>
        internal IDbDataParameter GetDbParameter()
        {
            return _parameter;
        }

        #endregion

        #region Internal Fields

        /// <summary>
        /// Gets the inner parameter.
        /// </summary>
        /// <value>The inner parameter.</value>
        private IDbDataParameter InnerParameter
        {
            get { return _parameter; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Private field for <see cref="InnerParameter"/>.
        /// </summary>
        private readonly IDbDataParameter _parameter;

        #endregion
    }
}
