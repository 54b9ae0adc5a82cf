/*
 * Holds one primary key column as its table name and column name; QueryKeyTable makes one per row
 * of its primary key query.
 */
namespace Selnebex.Elvono.Data.Impl.Common
{
  internal class PrimaryKey : IPrimaryKey
  {
    private readonly string _tableName;
    private readonly string _columnName;

    internal PrimaryKey(string tableName, string columnName)
    {
      _tableName = tableName;
      _columnName = columnName;
    }

    public string TableName
    {
      get { return _tableName; }
    }

    public string ColumnName
    {
      get { return _columnName; }
    }
  }
}
