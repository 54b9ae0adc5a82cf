/*
 * Carries the outcome of an asynchronous multi-entity load, with the loaded sequence passed in as
 * the userState argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Elvono.Persistence.Entities
{
   public class LoadEntitiesCompletedEventArgs<T> : AsyncCompletedEventArgs where T : IEntity, new()
    {
      
        public LoadEntitiesCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    
       
        public IEnumerable<T> Result
        {
            get
            {
                // The base method throws if the operation was cancelled or Error is set, so Result
                // is only returned for a successful load.
                this.RaiseExceptionIfNecessary();
                // UserState must hold an IEnumerable<T>, or the cast fails; a null UserState
                // yields null.
                return (IEnumerable<T>)this.UserState;
            }
        }
        
    }
}
