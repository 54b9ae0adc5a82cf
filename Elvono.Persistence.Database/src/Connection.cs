using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Elvono.Persistence.Database
{
    /// <summary>
    /// A database connection configured by a connection string of the application's config file.
    /// </summary>
    [Serializable]
    public class Connection : IConnection
    {
        #region Fields

        readonly IDbConnection _connection;

        /// <summary>
        /// The connection string of the application's own config file, looked up once: finding it
        /// reads the machine-wide config file.
        /// </summary>
        static ConnectionStringSettings _applicationConnectionString;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the connection from the connection string that the application's own config
        /// file declares.
        /// </summary>
        public Connection()
            : this(_applicationConnectionString ?? (_applicationConnectionString = GetApplicationConnectionString()))
        {
        }

        /// <summary>
        /// Creates the connection from the named connection string of the config file.
        /// </summary>
        /// <param name="connectionKey">The name of the connection string.</param>
        public Connection(string connectionKey)
            : this(GetConnectionString(connectionKey))
        {
        }

        Connection(ConnectionStringSettings settings)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            _connection = factory.CreateConnection();
            _connection.ConnectionString = settings.ConnectionString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ADO.NET connection.
        /// </summary>
        public IDbConnection InnerConnection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Gets the state of the connection.
        /// </summary>
        public ConnectionState State
        {
            get { return InnerConnection.State; }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Begins a transaction on this connection.
        /// </summary>
        public ITransaction BeginTransaction()
        {
            var transaction = new Transaction(InnerConnection.BeginTransaction());
            transaction.SetConnection(this);
            return transaction;
        }

        /// <summary>
        /// Creates a command on this connection.
        /// </summary>
        public ICommand CreateCommand()
        {
            return new Command(InnerConnection.CreateCommand(), this);
        }

        public void Open()
        {
            InnerConnection.Open();
        }

        public void Close()
        {
            InnerConnection.Close();
        }

        public void Dispose()
        {
            InnerConnection.Dispose();
        }

        #endregion

        #region Helper methods

        static ConnectionStringSettings GetConnectionString(string connectionKey)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionKey];
            if (settings == null)
            {
                throw new ConfigurationErrorsException(
                    string.Format("Connection string '{0}' is not configured", connectionKey));
            }
            return settings;
        }

        static ConnectionStringSettings GetApplicationConnectionString()
        {
            ConnectionStringSettingsCollection machineWide =
                ConfigurationManager.OpenMachineConfiguration().ConnectionStrings.ConnectionStrings;
            foreach (ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings)
            {
                if (machineWide[settings.Name] == null)
                {
                    return settings;
                }
            }
            throw new ConfigurationErrorsException("No connection string is configured");
        }

        #endregion
    }
}
