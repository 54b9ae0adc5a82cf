/*
 * Named, directional parameter value passed to a command.
 */
using System.Data;

namespace Elvono.Persistence
{
    public interface IParameter
    {
        string ParameterName { get; set; }
        object Value { get; set; }
        ParameterDirection Direction { get; set; }
    }
}
