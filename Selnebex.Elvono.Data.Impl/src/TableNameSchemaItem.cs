namespace Selnebex.Elvono.Data.Impl
{
  /// <summary>
  /// The name and schema of a table, as a database lists it.
  /// </summary>
  internal class TableNameSchemaItem
  {
    private readonly string _tableName;
    private readonly string _tableSchema;

    internal TableNameSchemaItem(string tableName, string tableSchema)
    {
      _tableName = tableName;
      _tableSchema = tableSchema;
    }

    public string TableName
    {
      get { return _tableName; }
    }

    public string TableSchema
    {
      get { return _tableSchema; }
    }
  }
}
