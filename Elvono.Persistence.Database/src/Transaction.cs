using System;
using System.Data;

namespace Elvono.Persistence.Database
{
    /// <summary>
    ///     A database transaction
    /// </summary>
    [Serializable]
    public class Transaction: ITransaction
    {
        #region Fields

        readonly IDbTransaction _transaction;
        IConnection _connection;

        #endregion



        #region Events

        /// <summary>
        ///     Called after Rollback() was executed
        /// </summary>
        public event EventHandler<EventArgs> Rollbacked;

        /// <summary>
        ///     Called before Rollback() is executed
        /// </summary>
        public event EventHandler<EventArgs> Rollbacking;

        /// <summary>
        ///     Called after Commit() was executed
        /// </summary>
        public event EventHandler<EventArgs> Committed;

        /// <summary>
        ///     Called before Commit() is executed
        /// </summary>
        public event EventHandler<EventArgs> Committing;

        #endregion



        #region Constructor

        /// <summary>
        ///     Creates a new transaction
        /// </summary>
        /// <param name="transaction"></param>
        internal Transaction( IDbTransaction transaction )
        {
            if ( transaction == null )
            {
                throw new ArgumentNullException( "transaction" );
            }

            _transaction = transaction;
        }

        #endregion



        #region Properties

        IDbTransaction InnerTransaction
        {
            get
            {
                return _transaction;
            }
        }

        #endregion



        #region Internal stuff

        internal void SetConnection( IConnection connection )
        {
            _connection = connection;
        }

        #endregion



        #region Public functions

        /// <summary>
        ///     Returns the transaction-connection
        /// </summary>
        public IConnection Connection
        {
            get
            {
                return _connection;
            }
        }

        /// <summary>
        ///     Commits the transaction
        /// </summary>
        public void Commit()
        {
            OnCommitting();
            InnerTransaction.Commit();
            OnCommitted();
        }

        /// <summary>
        ///     Rolls back the transaction
        /// </summary>
        public void Rollback()
        {
            OnRollbacking();
            InnerTransaction.Rollback();
            OnRollbacked();
        }
        #endregion



        #region Helper methods

        internal IDbTransaction GetDbTransaction()
        {
            return InnerTransaction;
        }

        #endregion



        #region IDisposable Members

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing,
        ///     or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            InnerTransaction.Dispose();
        }

        #endregion



        #region Protected functions for events

        void OnCommitted()
        {
            if ( Committed != null )
            {
                Committed( this, new EventArgs() );
            }
        }

        void OnCommitting()
        {
            if ( Committing != null )
            {
                Committing( this, new EventArgs() );
            }
        }

        void OnRollbacked()
        {
            if ( Rollbacked != null )
            {
                Rollbacked( this, new EventArgs() );
            }
        }

        void OnRollbacking()
        {
            if ( Rollbacking != null )
            {
                Rollbacking( this, new EventArgs() );
            }
        }

        #endregion
    }
}
