using System;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Configuration of a data source: its connection and the escapes of its dialect.
    /// </summary>
    [Serializable]
    public class DataConfiguration : IDataConfiguration
    {
        /// <summary>
        /// Initializes a new instance with the escapes of the connection's database.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public DataConfiguration(IConnection connection)
        {
            IQueryEscapeProvider provider = new QueryEscapeProviderFactory().Create(connection);
            Connection = connection;
            BeginEscape = provider.BeginEscape;
            EndEscape = provider.EndEscape;
            ParameterEscape = provider.ParameterEscape;
        }

        public IConnection Connection { get; set; }

        public string BeginEscape { get; set; }

        public string EndEscape { get; set; }

        public string ParameterEscape { get; set; }
    }
}
