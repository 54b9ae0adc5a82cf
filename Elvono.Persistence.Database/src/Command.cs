/*
 * Wraps an ADO.NET command behind ICommand: text, type and execution pass straight through, while
 * connection and transaction are kept as wrappers and only their inner ADO.NET objects reach the
 * command. Parameters come from the inner command, go into its collection and a local list, and
 * are read back as wrappers.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Elvono.Persistence.Database
{
    /// <summary>
    /// A database command on a <see cref="Connection"/>.
    /// </summary>
    [Serializable]
    internal class Command : ICommand
    {
        #region Fields

        readonly IDbCommand _command;
        /// <summary>
        /// Lists, in order, the parameters added through AddParameter.
        /// </summary>
        readonly List<IParameter> _parameters = new List<IParameter>();
        IConnection _connection;
        ITransaction _transaction;

        #endregion

        #region Constructor

        internal Command(IDbCommand command, IConnection connection)
        {
            _command = command;
            _connection = connection;
        }

        #endregion

        #region Properties

        public string CommandText
        {
            get { return _command.CommandText; }
            set { _command.CommandText = value; }
        }

        public CommandType CommandType
        {
            get { return _command.CommandType; }
            set { _command.CommandType = value; }
        }

        public IConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // Only a Connection instance carries an inner ADO.NET connection; any other
                // IConnection is stored for the getter while the inner command keeps its previous
                // connection.
                var connection = value as Connection;
                if (connection != null)
                {
                    _command.Connection = connection.InnerConnection;
                }
            }
        }

        public ITransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                var transaction = value as Transaction;
                // Null or a non-Transaction value clears the inner command's transaction, so
                // setting null detaches the command from any transaction.
                _command.Transaction = transaction == null ? null : transaction.GetDbTransaction();
            }
        }

        public IEnumerable<IParameter> Parameters
        {
            get { return _parameters; }
        }

        #endregion

        #region Public functions

        public IParameter CreateParameter()
        {
            return new Parameter(_command.CreateParameter());
        }

        public void AddParameter(IParameter parameter)
        {
            // The cast needs a Parameter, as CreateParameter returns; another IParameter throws
            // InvalidCastException before either collection changes.
            _command.Parameters.Add(((Parameter)parameter).GetDbParameter());
            _parameters.Add(parameter);
        }

        public IDataReader ExecuteReader()
        {
            return _command.ExecuteReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return _command.ExecuteReader(behavior);
        }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        /// <summary>
        /// Disposes only the inner command; the connection is left as it is.
        /// </summary>
        public void Dispose()
        {
            _command.Dispose();
        }

        #endregion
    }
}
