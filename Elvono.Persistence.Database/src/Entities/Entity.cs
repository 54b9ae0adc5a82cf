/*
 * Base class for records stored in a relational database: each instance carries a lifecycle state
 * that Save reads to choose an insert, update or delete. Save moves the state to Unchanged or Deleted
 * only when the statement reports affected rows. Before the first write within a transaction, it
 * subscribes to the transaction's Rollbacked event so that a rollback restores the state captured
 * then.
 * AssignData fills the record from a query row and sets its state. Subclasses raise property
 * changes through OnNotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using Elvono.Persistence.Entities;

namespace Elvono.Persistence.Database.Entities
{
    [Serializable]
    public abstract class Entity : IEntity, INotifyPropertyChanged
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EntityState _state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly WriteableState _writeable = WriteableState.True;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NonSerialized]
        private ITransaction _rollbackTransaction;

        protected Entity()
        {
        }

        protected Entity(WriteableState writeable)
        {
            _writeable = writeable;
        }

        EntityState IEntity.State
        {
            get { return _state; }
        }

        WriteableState IEntity.Writeable
        {
            get { return _writeable; }
        }

        int IEntity.Save(ITransaction transaction)
        {
            return Save(transaction);
        }
        
        protected virtual int Save(ITransaction transaction)
        {
            IEntity entity = this;
            int result = 0;
            // Read-only entities return 0 without creating an escape provider or touching the
            // connection.
            if (entity.Writeable == WriteableState.False)
            {
                return result;
            }
            // Captured before any write because the rollback handlers close over it: a Created entity
            // that inserts and becomes Unchanged returns to Created if the transaction later rolls
            // back.
            EntityState currentObjectState = entity.State;
            IQueryEscapeProvider queryEscapeProvider = new QueryEscapeProviderFactory().Create(transaction.Connection);
            // Any other state falls through, registers no rollback handler and returns 0.
            switch (entity.State)
            {
                case EntityState.Created:
                    // Attached before the insert runs, so a rollback restores the state whatever
                    // the insert's outcome.
                    RestoreStateOnRollback(transaction, currentObjectState);
                    result = InsertInPersistenceMedium(transaction, queryEscapeProvider);
                    // A result of 0 leaves the state unchanged, so a later Save attempts the same
                    // statement again.
                    if (result > 0) SetState(EntityState.Unchanged);
                    break;
                case EntityState.Modified:
                    RestoreStateOnRollback(transaction, currentObjectState);
                    result = UpdateInPersistenceMedium(transaction, queryEscapeProvider);
                    if (result > 0) SetState(EntityState.Unchanged);
                    break;
                case EntityState.MarkedToDelete:
                    RestoreStateOnRollback(transaction, currentObjectState);
                    result = DeleteFromPersistenceMedium(transaction, queryEscapeProvider);
                    if (result > 0) SetState(EntityState.Deleted);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only the first Save within a transaction registers the handler, so a rollback restores
        /// the state the entity had before that transaction, however often it was saved in it.
        /// </summary>
        private void RestoreStateOnRollback(ITransaction transaction, EntityState state)
        {
            if (_rollbackTransaction == transaction)
            {
                return;
            }
            _rollbackTransaction = transaction;
            transaction.Rollbacked += (sender, e) => SetState(state);
        }

        protected virtual int InsertInPersistenceMedium(ITransaction transaction,IQueryEscapeProvider queryEscapeProvider)
        {
            // Metadata is looked up by the runtime type, so the concrete subclass, not Entity,
            // decides which statement is generated.
            EntityMetaData entityMetaData = EntityMetaDataManager.Instance.GetEntityMetaData(GetType());
            IEntityPersistor persistor = new EntityTextPersistorProvider(entityMetaData, queryEscapeProvider );
            return persistor.Insert(this, transaction);
        }

        protected virtual int UpdateInPersistenceMedium(ITransaction transaction, IQueryEscapeProvider queryEscapeProvider)
        {
            EntityMetaData entityMetaData = EntityMetaDataManager.Instance.GetEntityMetaData(GetType());
            IEntityPersistor persistor = new EntityTextPersistorProvider(entityMetaData, queryEscapeProvider );
            return persistor.Update(this, transaction);
        }

        protected virtual int DeleteFromPersistenceMedium(ITransaction transaction, IQueryEscapeProvider queryEscapeProvider)
        {
            EntityMetaData entityMetaData = EntityMetaDataManager.Instance.GetEntityMetaData(GetType());
            IEntityPersistor persistor = new EntityTextPersistorProvider(entityMetaData, queryEscapeProvider );
            return persistor.Delete(this, transaction);
        }

        void IEntity.MarkToDeleteOnPersist()
        {
            MarkToDeleteOnPersist();
        }

        /// <summary>
        /// Only sets the flag; nothing is removed until Save runs inside a transaction, and a
        /// rollback after that restores MarkedToDelete.
        /// </summary>
        public void MarkToDeleteOnPersist()
        {
            SetState(EntityState.MarkedToDelete);
        }

        void IEntity.AssignData(IDataRecord record, EntityState newState)
        {
            AssignData(record, newState);
        }

        protected virtual void AssignData(IDataRecord record, EntityState newState)
        {
            
            IEntityValueAssignProvider provider = EntityValueAssignProviderManager.Instance.GetProvider(GetType());

            // The lock is on the provider instance, so loads that get the same provider run one at
            // a time, and the state is set inside it so it matches the assigned values.
            lock (provider)
            {
                provider.Assign(record, this);
                SetState(newState);
            }
        }

        /// <summary>
        /// Writes the field directly, with no validation and no PropertyChanged event.
        /// </summary>
        protected internal void SetState(EntityState state)
        {
            _state = state;
        }

        protected EntityState GetState()
        {
            return ((IEntity)this).State;
        }

        #region INotifyPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnNotifyPropertyChanged(string propertyName)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null reference.
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
