#region Using

using System;
using System.ComponentModel;

#endregion

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Container for passing a AsyncOperation to a asynchronous delegate
    /// It allows also to pass an ExceptionHandleType.
    /// </summary>
    internal class AsyncOperationExceptionHandleContainer
    {
        #region Fields

        /// <summary>
        /// Private backing field for <see cref="AsyncOperation"/>.
        /// </summary>
        private readonly AsyncOperation _asyncOperation;

        /// <summary>
        /// Private backing field for <see cref="ExceptionHandleType"/>.
        /// </summary>
        private readonly ExceptionHandleType _exceptionHandleType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncOperationExceptionHandleContainer"/> class.
        /// </summary>
        /// <param name="asyncOperation">The async operation.</param>
        /// <param name="exceptionHandleType">Type of the exception handle.</param>
        public AsyncOperationExceptionHandleContainer(AsyncOperation asyncOperation, ExceptionHandleType exceptionHandleType)
        {
            if (asyncOperation == null)
            {
                throw new ArgumentNullException("asyncOperation");
            }

            if (!Enum.IsDefined(typeof(ExceptionHandleType), exceptionHandleType))
            {
                throw new InvalidEnumArgumentException("exceptionHandleType", (int)exceptionHandleType, typeof(ExceptionHandleType));
            }

            _asyncOperation = asyncOperation;
            _exceptionHandleType = exceptionHandleType;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the exception handling of the delegate.
        /// </summary>
        /// <value>The type of the exception handling.</value>
        public ExceptionHandleType ExceptionHandleType
        {
            get { return _exceptionHandleType; }
        }

        /// <summary>
        /// Gets the async operation.
        /// </summary>
        /// <value>The async operation.</value>
        public AsyncOperation AsyncOperation
        {
            get { return _asyncOperation; }
        }

        #endregion
    }
}
