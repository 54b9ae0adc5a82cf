/*
 * Performs insert, update or delete of one entity inside a caller-supplied transaction.
 */
namespace Elvono.Persistence.Entities
{
    public interface IEntityPersistor
    {
        int Insert(IEntity entity,ITransaction transaction);
        int Update(IEntity entity, ITransaction transaction);
        int Delete(IEntity entity, ITransaction transaction);
  
    }
}
