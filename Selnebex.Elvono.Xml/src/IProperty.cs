/*
 * Adds the target .NET type for generated members to the common generation settings.
 */
using System;

namespace Selnebex.Elvono.Xml
{
    public interface IProperty : IGenerateable
    {
        Type GenerateType { get; set; }
    }
}
