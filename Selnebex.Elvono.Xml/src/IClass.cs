/*
 * Adds an on/off generation switch to the generation settings shared by class-like nodes.
 */
using System.ComponentModel;

namespace Selnebex.Elvono.Xml
{
    public interface IClass : IGenerateable, INotifyPropertyChanged
    {
        bool Generate { get; set; }
    }
}
