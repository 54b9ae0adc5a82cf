using System;
using System.ComponentModel;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Sorter;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Helper to store data for an async operation
    /// </summary>
    class AsyncOperationFilterSorterHandleContainer
    {
        #region Fields

        readonly AsyncOperation _asyncOperation;
        readonly IFilter _filter;
        readonly ISorter _sorter;

        #endregion



        #region Contructor

        /// <summary>
        /// Creates a new container
        /// </summary>
        /// <param name="asyncOperation"></param>
        /// <param name="filter"></param>
        /// <param name="sorter"></param>
        public AsyncOperationFilterSorterHandleContainer( AsyncOperation asyncOperation, IFilter filter, ISorter sorter )
        {
            if ( asyncOperation == null )
            {
                throw new ArgumentNullException( "asyncOperation" );
            }
            
            _asyncOperation = asyncOperation;
            _filter = filter;
            _sorter = sorter;
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets the sorter
        /// </summary>
        public ISorter Sorter
        {
            get { return _sorter; }
        }

        /// <summary>
        /// Gets the filter
        /// </summary>
        public IFilter Filter
        {
            get { return _filter; }
        }

        /// <summary>
        /// Gets the async operation
        /// </summary>
        public AsyncOperation AsyncOperation
        {
            get { return _asyncOperation; }
        }
        #endregion
    }
}
