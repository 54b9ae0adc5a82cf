/*
 * Holds one column's description as read from a provider's schema table. Each property has a
 * private setter reached through an internal Set method that converts the raw cell and assigns it
 * only when it is neither null nor DBNull, so a missing entry leaves the type default: null, 0 or
 * false. Conversions go through Convert, so a cell of an unconvertible type throws instead of
 * being skipped.
 */
#region using directives

using System;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
  /// <summary>
  /// A column as the schema table of a query describes it; a database null leaves the default.
  /// </summary>
  internal class Column : IColumn
  {
    public string Description { get; private set; }

    public string ColumnName { get; private set; }

    /// <summary>
    /// Zero is both the default and the first ordinal, so a null ordinal cannot be told from column
    /// 0.
    /// </summary>
    public int ColumnOrdinal { get; private set; }

    public int ColumnSize { get; private set; }

    public short NumericPrecision { get; private set; }

    public short NumericScale { get; private set; }

    public bool IsUnique { get; private set; }

    public bool IsKey { get; private set; }

    public string BaseServerName { get; private set; }

    public string BaseCatalogName { get; private set; }

    public string BaseColumnName { get; private set; }

    public string BaseSchemaName { get; private set; }

    public string BaseTableName { get; private set; }

    public Type DataType { get; private set; }

    /// <summary>
    /// Stays false when the schema gives no value, which reads as not nullable.
    /// </summary>
    public bool AllowDBNull { get; private set; }

    public int ProviderType { get; private set; }

    public bool IsAliased { get; private set; }

    public bool IsExpression { get; private set; }

    public bool IsIdentity { get; private set; }

    public bool IsAutoIncrement { get; private set; }

    public bool IsRowVersion { get; private set; }

    public bool IsHidden { get; private set; }

    public bool IsLong { get; private set; }

    public bool IsReadOnly { get; private set; }

    public string DataTypeName { get; private set; }

    internal void SetColumnName(object value)
    {
      if (!IsNull(value))
      {
        // A string passes unchanged; any other value becomes its culture-sensitive text, e.g. the
        // integer 5 becomes "5".
        ColumnName = Convert.ToString(value);
      }
    }

    internal void SetColumnOrdinal(object value)
    {
      if (!IsNull(value))
      {
        // Convert.ToInt32 accepts any convertible number, e.g. a long 3 gives 3; a value beyond
        // the int range throws OverflowException.
        ColumnOrdinal = Convert.ToInt32(value);
      }
    }

    internal void SetColumnSize(object value)
    {
      if (!IsNull(value))
      {
        ColumnSize = Convert.ToInt32(value);
      }
    }

    internal void SetNumericPrecision(object value)
    {
      if (!IsNull(value))
      {
        // Narrowed to a short: a byte 18 gives 18, while a value above 32767 throws
        // OverflowException.
        NumericPrecision = Convert.ToInt16(value);
      }
    }

    internal void SetNumericScale(object value)
    {
      if (!IsNull(value))
      {
        NumericScale = Convert.ToInt16(value);
      }
    }

    internal void SetIsUnique(object value)
    {
      if (!IsNull(value))
      {
        // Convert.ToBoolean maps any non-zero number to true, e.g. 1 to true and 0 to false, and
        // parses the strings True and False.
        IsUnique = Convert.ToBoolean(value);
      }
    }

    internal void SetIsKey(object value)
    {
      if (!IsNull(value))
      {
        IsKey = Convert.ToBoolean(value);
      }
    }

    internal void SetBaseServerName(object value)
    {
      if (!IsNull(value))
      {
        BaseServerName = Convert.ToString(value);
      }
    }

    internal void SetBaseCatalogName(object value)
    {
      if (!IsNull(value))
      {
        BaseCatalogName = Convert.ToString(value);
      }
    }

    internal void SetBaseColumnName(object value)
    {
      if (!IsNull(value))
      {
        BaseColumnName = Convert.ToString(value);
      }
    }

    internal void SetBaseSchemaName(object value)
    {
      if (!IsNull(value))
      {
        BaseSchemaName = Convert.ToString(value);
      }
    }

    internal void SetBaseTableName(object value)
    {
      if (!IsNull(value))
      {
        BaseTableName = Convert.ToString(value);
      }
    }

    internal void SetDataType(object value)
    {
      if (!IsNull(value))
      {
        // Unlike the other setters this casts with as, so a non-null value that is not a Type sets
        // DataType to null instead of throwing.
        DataType = value as Type;
      }
    }

    internal void SetAllowDBNull(object value)
    {
      if (!IsNull(value))
      {
        AllowDBNull = Convert.ToBoolean(value);
      }
    }

    internal void SetProviderType(object value)
    {
      if (!IsNull(value))
      {
        // The integer is the provider's own type code, so its meaning differs between providers.
        ProviderType = Convert.ToInt32(value);
      }
    }

    internal void SetIsAliased(object value)
    {
      if (!IsNull(value))
      {
        IsAliased = Convert.ToBoolean(value);
      }
    }

    internal void SetIsExpression(object value)
    {
      if (!IsNull(value))
      {
        IsExpression = Convert.ToBoolean(value);
      }
    }

    internal void SetIsIdentity(object value)
    {
      if (!IsNull(value))
      {
        IsIdentity = Convert.ToBoolean(value);
      }
    }

    internal void SetIsAutoIncrement(object value)
    {
      if (!IsNull(value))
      {
        IsAutoIncrement = Convert.ToBoolean(value);
      }
    }

    internal void SetIsRowVersion(object value)
    {
      if (!IsNull(value))
      {
        IsRowVersion = Convert.ToBoolean(value);
      }
    }

    internal void SetIsHidden(object value)
    {
      if (!IsNull(value))
      {
        IsHidden = Convert.ToBoolean(value);
      }
    }

    internal void SetIsLong(object value)
    {
      if (!IsNull(value))
      {
        IsLong = Convert.ToBoolean(value);
      }
    }

    internal void SetIsReadOnly(object value)
    {
      if (!IsNull(value))
      {
        IsReadOnly = Convert.ToBoolean(value);
      }
    }

    internal void SetDataTypeName(object value)
    {
      if (!IsNull(value))
      {
        DataTypeName = Convert.ToString(value);
      }
    }

    private static bool IsNull(object value)
    {
      // DBNull.Value is a singleton, so a reference comparison detects a database null; plain null
      // covers a missing cell.
      return value == null || value == DBNull.Value;
    }
  }
}
