namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A column of a table that references a column of another table.
    /// </summary>
    public interface IForeignKey
    {
        string PrimaryKeyTableName { get; }

        string PrimaryKeyColumnName { get; }

        string ForeignKeyTableName { get; }

        string ForeignKeyColumnName { get; }
    }
}
