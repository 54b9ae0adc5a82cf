/*
 * Carries the outcome of an asynchronous single-entity load, and the loaded entity travels as the
 * userState argument.
 */
using System;
using System.ComponentModel;

namespace Elvono.Persistence.Entities
{
    public class LoadSingleEntityCompletedEventArgs<T> : AsyncCompletedEventArgs where T:IEntity,new()
    {
        public LoadSingleEntityCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        { 
        }
        public T Result
        {
            get
            {
                // Throws on cancellation or a set Error before the entity is handed out.
                this.RaiseExceptionIfNecessary();
                // The cast requires UserState to be a T.
                return (T)this.UserState;
            }
        }

       
       
    }
}
