/*
 * Two-valued writability flag, False or True, reported by IEntity.Writeable.
 */
using System;

namespace Elvono.Persistence.Entities
{
    [Serializable()]
    public enum WriteableState
    {
        False,
        True
    }
}
