using System;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// Maps a database's type name to a .NET type.
    /// </summary>
    public interface IDataTypeMappingService
    {
        Type GetParameterType(string typeName);
    }
}
