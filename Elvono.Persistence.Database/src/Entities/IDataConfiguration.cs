namespace Elvono.Persistence.Database.Entities
{
    #region State Configuration
    /// <summary>
    /// Default configuration for a data source.
    /// </summary>
    public interface IDataConfiguration
    {
        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>The connection.</value>
        IConnection Connection
        { get; set; }

        /// <summary>
        /// Gets or sets the string which will be prepended to the beginning of a column or table name.
        /// </summary>
        /// <value>The string which will be prepended to the beginning of a column or table name.</value>
        string BeginEscape
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the string which will be appended to the end of a column or table name.
        /// </summary>
        /// <value>The string which will be appended to the end of a column or table name.</value>
        string EndEscape
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the prepend string for a parameter.
        /// </summary>
        /// <value>The prepend string for a parameter.</value>
        string ParameterEscape
        {
            get; set;
        }
    }
    #endregion
}
