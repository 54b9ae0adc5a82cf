/*
 * Sets an EntityState on one entity or on every entity in a sequence.
 */
using System.Collections.Generic;

namespace Elvono.Persistence.Entities
{
    public interface IEntityStateService
    {
        void SetState(IEntity entity, EntityState state);
        void SetState(IEnumerable<IEntity> entities, EntityState state);
    }
}
