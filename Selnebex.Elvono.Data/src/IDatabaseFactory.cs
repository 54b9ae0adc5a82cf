namespace Selnebex.Elvono.Data
{
    /// <summary>
    /// Creates the database of a type (such as MySqlClient) on a connection string.
    /// </summary>
    public interface IDatabaseFactory
    {
        IDatabase Create(string type, string connectionString);
    }
}
