using System;

namespace Selnebex.Elvono.Client.StructuralTree
{
    /// <summary>
    /// Fills a tree with a document's nodes; the sender of SelectedItemChanged is the selected item.
    /// </summary>
    public interface IStructuralTreeViewController
    {
        event EventHandler SelectedItemChanged;
    }
}
