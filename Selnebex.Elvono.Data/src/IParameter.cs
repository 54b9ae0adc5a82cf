using System;

namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A parameter of a stored procedure.
    /// </summary>
    public interface IParameter
    {
        string ParameterName { get; }

        Type DataType { get; }

        int OrdinalPosition { get; }

        System.Data.ParameterDirection Direction { get; }
    }
}
