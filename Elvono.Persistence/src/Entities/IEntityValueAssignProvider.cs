/*
 * Copies values from a data record into an entity and reports the outcome as a bool.
 */
using System.Data;

namespace Elvono.Persistence.Entities
{
    public interface IEntityValueAssignProvider
    {
        bool Assign(IDataRecord record, IEntity data);
    }
}
