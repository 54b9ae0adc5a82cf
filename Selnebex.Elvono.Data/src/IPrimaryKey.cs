namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// A column of a table's primary key.
    /// </summary>
    public interface IPrimaryKey
    {
        string TableName { get; }

        string ColumnName { get; }
    }
}
