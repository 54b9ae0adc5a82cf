namespace Selnebex.Elvono.Client.StructuralTree.Impl
{
    /// <summary>
    /// The state that an item's icon shows: Unchecked for a node that is not generated.
    /// </summary>
    internal enum StructuralTreeItemState
    {
        Normal,
        Unchecked
    }
}
