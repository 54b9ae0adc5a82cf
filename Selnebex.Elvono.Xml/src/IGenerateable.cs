/*
 * Generation settings common to all nodes: identifier, integer access level and generated name,
 * with change notification.
 */
using System.ComponentModel;

namespace Selnebex.Elvono.Xml
{
    public interface IGenerateable : INotifyPropertyChanged
    {
        string Id { get; set; }

        int GenerateAccess { get; set; }

        string GenerateName { get; set; }

    }
}
