using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Elvono.Persistence.Entities;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Sorter;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Loads entities via database
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class EntityLoader<T>: IEntityLoader<T> where T : IEntity, new()
    {
        #region Fields

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        readonly EntitySelectCommandProvider _selectCommandProvider;

        #endregion



        #region Events

        /// <summary>
        /// Is called if an aynchronous load operation was completed
        /// </summary>
        public event EventHandler<LoadEntitiesCompletedEventArgs<T>> LoadEntitiesAsyncCompleted;

        /// <summary>
        /// Is called if an aynchronous load operation of a single entity was completed
        /// </summary>
        public event EventHandler<LoadSingleEntityCompletedEventArgs<T>> LoadSingleEntityAsyncCompleted;

        #endregion



        #region Constructor

        /// <summary>
        /// Creates a new default loader
        /// </summary>
        public EntityLoader() :
            this(
                new Connection() )
        {
        }

        /// <summary>
        /// Creates a new default loader with a user defined connection
        /// </summary>
        public EntityLoader( string connectionKey ) :
            this(
                new Connection(
                    connectionKey ) )
        {
        }

        /// <summary>
        /// Creates a new entity loader with a user defince database configuration
        /// </summary>
        /// <param name="configuration"></param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable( false )]
        [Obsolete( "Use EntityLoader( IConnection connection )" )]
        public EntityLoader( IDataConfiguration configuration )
        {
            _selectCommandProvider = new EntitySelectCommandProvider( configuration );
        }

        /// <summary>
        /// Creates a new entity loader with a user defined database connection
        /// </summary>
        /// <param name="connection"></param>
        public EntityLoader( IConnection connection )
        {
            if ( null == connection )
            {
                throw new ArgumentNullException( "connection" );
            }

            var configuration = new DataConfiguration(
                connection );
            _selectCommandProvider = new EntitySelectCommandProvider( configuration );
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets the select-command-provider
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        EntitySelectCommandProvider SelectCommandProvider
        {
            get
            {
                return _selectCommandProvider;
            }
        }

        #endregion



        #region Public functions

        #region Methods for loading whole collections

        /// <summary>
        /// Loads entities with given filter and sorter
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> LoadEntities()
        {
            lock ( SelectCommandProvider )
            {
                var command = CreateCommand( null, null );
                return new List<T>( LoadEnumerableEntitiesFromDatabase( command ) );
            }
        }

        /// <summary>
        /// Loads entities with given filter and sorter
        /// </summary>
        /// <param name="filter">Filter to specify the records in the result</param>
        /// <returns></returns>
        public IEnumerable<T> LoadEntities( IFilter filter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            lock ( SelectCommandProvider )
            {
                var command = CreateCommand( filter, null );
                return new List<T>( LoadEnumerableEntitiesFromDatabase( command ) );
            }
        }

        /// <summary>
        /// Loads entities with given filter and sorter
        /// </summary>
        /// <param name="sorter">Sorter to order the results</param>
        /// <returns></returns>
        public IEnumerable<T> LoadEntities( ISorter sorter )
        {
            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            lock ( SelectCommandProvider )
            {
                var command = CreateCommand( null, sorter );
                return new List<T>( LoadEnumerableEntitiesFromDatabase( command ) );
            }
        }

        /// <summary>
        /// Loads entities with given filter and sorter
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        /// <returns></returns>
        public IEnumerable<T> LoadEntities( IFilter filter, ISorter sorter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            lock ( SelectCommandProvider )
            {
                var command = CreateCommand( filter, sorter );
                return new List<T>( LoadEnumerableEntitiesFromDatabase( command ) );
            }
        }

        /// <summary>
        /// Loads entities asynchronous with given filter and sorter.
        /// Handle event LoadEntitesAsyncCompleted
        /// </summary>
        public void LoadEntitiesAsync()
        {
            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, null, null );
            ThreadPool.QueueUserWorkItem( ExecuteLoadEntitiesAsync, asyncOperationHandlerDataContainer );
        }

        /// <summary>
        /// Loads entities asynchronous with given filter and sorter.
        /// Handle event LoadEntitesAsyncCompleted
        /// </summary>
        /// <param name="filter">Filter to specify the records in the result</param>
        public void LoadEntitiesAsync( IFilter filter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, filter, null );
            ThreadPool.QueueUserWorkItem( ExecuteLoadEntitiesAsync, asyncOperationHandlerDataContainer );
        }

        /// <summary>
        /// Loads entities asynchronous with given filter and sorter.
        /// Handle event LoadEntitesAsyncCompleted
        /// </summary>
        /// <param name="sorter">Sorter to order the results</param>
        public void LoadEntitiesAsync( ISorter sorter )
        {
            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, null, sorter );
            ThreadPool.QueueUserWorkItem( ExecuteLoadEntitiesAsync, asyncOperationHandlerDataContainer );
        }

        /// <summary>
        /// Loads entities asynchronous with given filter and sorter.
        /// Handle event LoadEntitesAsyncCompleted
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        public void LoadEntitiesAsync( IFilter filter, ISorter sorter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, filter, sorter );
            ThreadPool.QueueUserWorkItem( ExecuteLoadEntitiesAsync, asyncOperationHandlerDataContainer );
        }

        #endregion



        #region Methods for loading single entities

        /// <summary>
        /// Loads a single entity
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public T LoadSingleEntity( IFilter filter )
        {
            var enumerable = LoadEntities( filter );
            var enumerator = enumerable.GetEnumerator();

            return enumerator.MoveNext() 
                ? enumerator.Current
                : default( T );
        }

        /// <summary>
        /// Loads a single entity
        /// </summary>
        /// <param name="sorter"></param>
        /// <returns></returns>
        public T LoadSingleEntity( ISorter sorter )
        {
            var enumerable = LoadEntities( sorter );
            var enumerator = enumerable.GetEnumerator();

            return enumerator.MoveNext()
                ? enumerator.Current
                : default( T );
        }

        /// <summary>
        /// Loads a single entity
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        /// <returns></returns>
        public T LoadSingleEntity( IFilter filter, ISorter sorter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            var enumerable = LoadEntities( filter, sorter );
            var enumerator = enumerable.GetEnumerator();

            return enumerator.MoveNext()
                ? enumerator.Current
                : default( T );
        }

        /// <summary>
        /// Loads a single entity
        /// Listen to LoadSingleEntityAsyncCompleted for results
        /// </summary>
        /// <param name="filter"></param>
        public void LoadSingleEntityAsync( IFilter filter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, filter, null );
            ThreadPool.QueueUserWorkItem( ExecuteLoadSingleEntityAsync, asyncOperationHandlerDataContainer );
        }

        /// <summary>
        /// Loads a single entity
        /// Listen to LoadSingleEntityAsyncCompleted for results
        /// </summary>
        /// <param name="sorter"></param>
        public void LoadSingleEntityAsync( ISorter sorter )
        {
            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, null, sorter );
            ThreadPool.QueueUserWorkItem( ExecuteLoadSingleEntityAsync, asyncOperationHandlerDataContainer );
        }

        /// <summary>
        /// Loads a single entity
        /// Listen to LoadSingleEntityAsyncCompleted for results
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        public void LoadSingleEntityAsync( IFilter filter, ISorter sorter )
        {
            if ( null == filter )
            {
                throw new ArgumentNullException( "filter" );
            }

            if ( null == sorter )
            {
                throw new ArgumentNullException( "sorter" );
            }

            var asyncOperation = AsyncOperationManager.CreateOperation( null );
            var asyncOperationHandlerDataContainer = new AsyncOperationFilterSorterHandleContainer( asyncOperation, filter, sorter );
            ThreadPool.QueueUserWorkItem( ExecuteLoadSingleEntityAsync, asyncOperationHandlerDataContainer );
        }

        #endregion

        #endregion

        

        #region Protcted functions

        /// <summary>
        /// Creates a command for entity loading
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        /// <returns></returns>
        ICommand CreateCommand( IFilter filter, ISorter sorter )
        {
            return SelectCommandProvider.CreateSelectCommand( typeof( T ), filter, sorter );
        }

        /// <summary>
        /// Loads all entities from a command stored in an iterator
        /// </summary>
        static IEnumerable<T> LoadEnumerableEntitiesFromDatabase( ICommand command )
        {
            var connection = command.Connection;

            lock ( connection )
            {
                connection.Open();
                IDataReader reader;
                try
                {
                    reader = command.ExecuteReader( CommandBehavior.CloseConnection );
                }
                catch
                {
                    connection.Close();
                    throw;
                }
                using ( reader )
                {
                    while ( reader.Read() )
                    {
                        var dataObject = ( null != default( T ) )
                                                 ? default( T )
                                                 : new T();
                        dataObject.AssignData( reader, EntityState.Unchanged );
                        yield return dataObject;
                    }
                }
            }
        }

        /// <summary>
        /// Loads all entities on the worker thread; a failure is returned instead, so that the
        /// completed event reports it
        /// </summary>
        object LoadAsyncResult( AsyncOperationFilterSorterHandleContainer container )
        {
            try
            {
                var command = CreateCommand( container.Filter, container.Sorter );
                return new List<T>( LoadEnumerableEntitiesFromDatabase( command ) );
            }
            catch ( Exception ex )
            {
                return ex;
            }
        }

        #endregion



        #region Events

        /// <summary>
        /// Handles asynchronos loading of all entities by filter and sorter
        /// </summary>
        /// <param name="asyncOperationFilterSorterHandleContainer"></param>
        void ExecuteLoadEntitiesAsync( object asyncOperationFilterSorterHandleContainer )
        {
            //read filter and sorter
            var container = ( AsyncOperationFilterSorterHandleContainer )asyncOperationFilterSorterHandleContainer;

            lock ( SelectCommandProvider )
            {
                //load all objects
                var result = LoadAsyncResult( container );

                //send completed-event
                var asyncOperation = container.AsyncOperation;
                asyncOperation.PostOperationCompleted( userData =>
                {
                    if ( LoadEntitiesAsyncCompleted == null )
                        return;

                    var e = userData as Exception;

                    LoadEntitiesAsyncCompleted( this, new LoadEntitiesCompletedEventArgs<T>( e,
                                                                                                  ( null != e ),
                                                                                                  userData ) );
                }, result );
            }
        }

        /// <summary>
        /// Handles asynchronos loading of a single entities by filter and sorter
        /// </summary>
        /// <param name="asyncOperationFilterSorterHandleContainer"></param>
        void ExecuteLoadSingleEntityAsync( object asyncOperationFilterSorterHandleContainer )
        {
            //read filter and sorter
            var container = ( AsyncOperationFilterSorterHandleContainer )asyncOperationFilterSorterHandleContainer;

            lock ( SelectCommandProvider )
            {
                //load all objects
                var result = LoadAsyncResult( container );

                //send completed-event
                var asyncOperation = container.AsyncOperation;
                asyncOperation.PostOperationCompleted( userData =>
                {
                    if ( LoadSingleEntityAsyncCompleted == null )
                        return;

                    var e = userData as Exception;
                    var set = ( userData as IEnumerable<T> ) ?? new T[ 0 ];

                    var enumerator = set.GetEnumerator();
                    var first = enumerator.MoveNext()
                                    ? enumerator.Current
                                    : default( T );
                    enumerator.Dispose();

                    LoadSingleEntityAsyncCompleted( this,
                                                    new LoadSingleEntityCompletedEventArgs<T>( e,
                                                                                                    ( null != e ),
                                                                                                    first ) );
                }, result );
            }
        }
        #endregion
    }
}
