#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Threading;
using System.ComponentModel;
using Elvono.Persistence.Entities;

#endregion

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Represents a Manager for Entity Persistence
    /// Entities could be added to a collection.
    /// After that a Persist() or PersistAsync() method will persist all added entities.
    /// The persistence happens inside a transative transaction.
    /// </summary>
    [Serializable]
    public class EntityPersistenceManager : IEntityPersistenceManager
    {
        #region Internal Properties

        /// <summary>
        /// Gets the inner entities.
        /// </summary>
        /// <value>The inner entities.</value>
        private List<IEntity> InnerEntities
        {
            get { return _innerEntities; }
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <value>The connection.</value>
        private IConnection Connection
        {
            get { return _connection; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Private field for <see cref="Connection"/>.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IConnection _connection;

        /// <summary>
        /// Private field for <see cref="InnerEntities"/>.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<IEntity> _innerEntities = new List<IEntity>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of EntityPersistendManager
        /// Uses the Connection from the config file
        /// </summary>
        public EntityPersistenceManager()
            : this(new Connection())
        {
        }

        /// <summary>
        /// Constructor of EntityPersistendManager
        /// Uses a specific Connection
        /// </summary>
        public EntityPersistenceManager(string connectionKey)
            : this(new Connection(connectionKey))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityPersistenceManager"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public EntityPersistenceManager(IConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            _connection = connection;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Add(IEntity entity)
        {
            lock (InnerEntities)
            {
                InnerEntities.Add(entity);
            }
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="entities">The entities.</param>
        public void AddRange(IEnumerable<IEntity> entities)
        {
            lock (InnerEntities)
            {
                InnerEntities.AddRange(entities);
            }
        }

        /// <summary>
        /// Determines whether the specified entity contains entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// 	<c>true</c> if the specified entity contains entity; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(IEntity entity)
        {
            lock (InnerEntities)
            {
                return InnerEntities.Contains(entity);
            }
        }

        /// <summary>
        /// Removes the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Remove(IEntity entity)
        {
            lock (InnerEntities)
            {
                InnerEntities.Remove(entity);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            lock (InnerEntities)
            {
                InnerEntities.Clear();
            }
        }

        /// <summary>
        /// Persist all Entity added to the EntityPersistenceManager
        /// Default value for ExceptionHandleType is ExceptionHandleType.ThrowException
        /// Persist uses a transaction, so all action are rollback on an exception
        /// </summary>
        public bool Persist()
        {
            return Persist(ExceptionHandleType.ThrowException);
        }

        /// <summary>
        /// Persist all Entity added to the EntityPersistenceManager
        /// Default value for ExceptionHandleType is ExceptionHandleType.ThrowException
        /// </summary>
        /// <param name="exceptionHandling">Defines what to do with an exception</param>
        public bool Persist(ExceptionHandleType exceptionHandling)
        {
            lock (Connection)
            {
                bool mustCloseAfterPersist = ConnectionState.Closed == Connection.State;
                if (mustCloseAfterPersist)
                {
                    Connection.Open();
                }
                ITransaction transaction = Connection.BeginTransaction();

                try
                {
                    lock(InnerEntities)
                    {
                        foreach (IEntity entity in InnerEntities)
                        {
                            entity.Save(transaction);
                        }
                    }
                    transaction.Commit();
                    return true;
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    if (exceptionHandling == ExceptionHandleType.ThrowException)
                    {
                        throw;
                    }
                    return false;
                }
                finally
                {
                    if (mustCloseAfterPersist)
                    {
                        Connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the number of entities added.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return InnerEntities.Count; }
        }

        public event EventHandler<PersistCompletedEventArgs> PersistAsyncCompleted;

        public void AddRange(IEnumerable<Entity> entities)
        {
            foreach (Entity entity in entities)
            {
                Add(entity);
            }
        }

        /// <summary>
        /// Persists the async.
        /// Default value for ExceptionHandleType is ExceptionHandleType.ThrowException
        /// </summary>
        /// <exception cref="ArgumentException">Wrong state of <b>ExceptionHandleType</b>.</exception>
        public void PersistAsync()
        {
            PersistAsync(ExceptionHandleType.ThrowException);
        }

        /// <summary>
        /// Persists the async.
        /// </summary>
        /// <param name="exceptionHandling">The exception handling.</param>
        /// <exception cref="ArgumentException">Wrong state of <b>ExceptionHandleType</b>.</exception>
        public void PersistAsync(ExceptionHandleType exceptionHandling)
        {
            AsyncOperation asyncOperation = AsyncOperationManager.CreateOperation(null);
            AsyncOperationExceptionHandleContainer asyncOperationExceptionHandleContainer = new AsyncOperationExceptionHandleContainer(asyncOperation, exceptionHandling);

            ThreadPool.QueueUserWorkItem(ExecuteAsync, asyncOperationExceptionHandleContainer);
        }

        /// <summary>
        /// Executes the async.
        /// </summary>
        /// <param name="asyncOperationExceptionHandleContainer">The async operation exception handle container.</param>
        private void ExecuteAsync(object asyncOperationExceptionHandleContainer)
        {
            {
                var container = (AsyncOperationExceptionHandleContainer)asyncOperationExceptionHandleContainer;
                try
                {
                    bool result = Persist(container.ExceptionHandleType);
                    container.AsyncOperation.PostOperationCompleted(delegate(object userState)
                                                                         {
                                                                             if (this.PersistAsyncCompleted != null)
                                                                             {
                                                                                 this.PersistAsyncCompleted(
                                                                                     this, new PersistCompletedEventArgs(
                                                                                               null, container.ExceptionHandleType, false, userState));
                                                                             }
                                                                         }, result);
                }
                catch (Exception ex)
                {
                    container.AsyncOperation.PostOperationCompleted(delegate(object userState)
                                                                        {
                                                                            if (this.PersistAsyncCompleted != null)
                                                                            {
                                                                                Exception rethrownException = userState as Exception;
                                                                                this.PersistAsyncCompleted(
                                                                                    this, new PersistCompletedEventArgs(
                                                                                              rethrownException, container.ExceptionHandleType
                                                                                              , true, false));
                                                                            }
                                                                        }, ex);
                }
            }
        }
        #endregion
    }
}
