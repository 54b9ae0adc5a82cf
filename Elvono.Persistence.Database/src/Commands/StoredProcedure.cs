using System;
using System.Data;

namespace Elvono.Persistence.Database.Commands
{
    /// <summary>
    /// Base of the generated stored-procedure classes: a subclass builds the command in
    /// <see cref="CreateCommand"/>, this class runs it.
    /// </summary>
    [Serializable]
    public abstract class StoredProcedure
    {
        readonly string _commandText;

        /// <summary>
        /// Uses the connection of the config file.
        /// </summary>
        protected StoredProcedure(string commandText)
            : this(commandText, new Connection())
        {
        }

        protected StoredProcedure(string commandText, IConnection connection)
            : this(commandText, connection, null)
        {
        }

        protected StoredProcedure(string commandText, IConnection connection, ITransaction transaction)
        {
            _commandText = commandText;
            Connection = connection;
            Transaction = transaction;
        }

        /// <summary>
        /// Gets the name of the stored procedure.
        /// </summary>
        public string CommandText
        {
            get { return _commandText; }
        }

        public IConnection Connection { get; set; }

        public ITransaction Transaction { get; set; }

        /// <summary>
        /// Creates the command that calls the stored procedure with its parameters.
        /// </summary>
        protected abstract ICommand CreateCommand();

        /// <summary>
        /// Runs the stored procedure and returns the number of affected rows.
        /// </summary>
        public int ExecuteNonQuery()
        {
            bool mustClose = OpenConnection();
            try
            {
                using (ICommand command = CreateCommand())
                {
                    return command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (mustClose)
                {
                    Connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs the stored procedure and returns its result; a connection that this call opened
        /// is closed with the reader.
        /// </summary>
        public IDataReader ExecuteReader()
        {
            bool mustClose = OpenConnection();
            ICommand command = CreateCommand();
            return mustClose ? command.ExecuteReader(CommandBehavior.CloseConnection) : command.ExecuteReader();
        }

        bool OpenConnection()
        {
            if (Connection.State != ConnectionState.Closed)
            {
                return false;
            }
            Connection.Open();
            return true;
        }
    }
}
