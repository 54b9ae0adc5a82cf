using System;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Maps an entity property to a column; <see cref="Storage"/> names the field that holds the value.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnAttribute : Attribute
    {
        public string Name { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsForeignKey { get; set; }

        public bool IsNullable { get; set; }

        public int Size { get; set; }

        public int Ordinal { get; set; }

        public bool IsAutoIncrement { get; set; }

        public string Storage { get; set; }
    }
}
