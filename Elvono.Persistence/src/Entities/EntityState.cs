/*
 * Lists the persistence states an entity reports through its State property.
 */
namespace Elvono.Persistence.Entities
{
    [System.Serializable()]
    public enum EntityState
    {
        Created = 0,
        Deleted = 1,
        Unchanged = 2,
        Modified = 4,
        MarkedToDelete = 8
        
    }
}
