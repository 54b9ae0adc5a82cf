/*
 * Carries the outcome of an asynchronous persist. The boolean result arrives as userState and is
 * read back by parsing its text. Whether a stored error is rethrown depends on the
 * ExceptionHandleType chosen at construction.
 */
using System;
using System.ComponentModel;

namespace Elvono.Persistence.Entities
{
    public class PersistCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly ExceptionHandleType _exceptionHandleType;
        public PersistCompletedEventArgs(Exception error, ExceptionHandleType exceptionHandleType, bool cancelled, object userState)
            : base(error,cancelled,userState)
        {
            // Rejects values outside the enum, for example a cast integer such as 5, with
            // InvalidEnumArgumentException.
            if (!Enum.IsDefined(typeof(ExceptionHandleType), exceptionHandleType))
                throw new InvalidEnumArgumentException("exceptionHandleType", (int)exceptionHandleType,
                                                       typeof (ExceptionHandleType));
            this._exceptionHandleType = exceptionHandleType;
        }

        public bool Result
        {
            get
            {
                // Only ThrowException rethrows the error or cancellation; under CatchException an
                // error is skipped and the result falls through to the UserState checks.
                if (this._exceptionHandleType == ExceptionHandleType.ThrowException)
                    this.RaiseExceptionIfNecessary();
                
                // A missing userState counts as failure.
                if (this.UserState == null)
                    return false;

                bool result;
                // Parses the text form, so a boxed true gives "True" and returns true, while any
                // non-boolean text such as "1" returns false.
                if (!bool.TryParse(this.UserState.ToString(), out result))
                    return false;
                return result;
              
            }
        }
    }
}
