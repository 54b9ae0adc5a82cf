namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A foreign key of another table that references this table.
    /// </summary>
    public interface IReferenceKey : IForeignKey
    {
    }
}
