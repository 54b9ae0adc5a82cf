/*
 * Describes a persistable entity that raises property-change notifications, reports its state and
 * writability, saves itself within a transaction and takes its values from a data record.
 */
using System.ComponentModel;
using System.Data;

namespace Elvono.Persistence.Entities
{
    public interface IEntity : INotifyPropertyChanged
    {
      
        EntityState State { get; }
        WriteableState Writeable { get; }

        int Save(ITransaction transaction);
        void MarkToDeleteOnPersist();
        void AssignData(IDataRecord record,EntityState newState);
    }
}
