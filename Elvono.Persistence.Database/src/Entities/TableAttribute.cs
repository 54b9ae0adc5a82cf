using System;

namespace Elvono.Persistence.Database.Entities
{
    /// <summary>
    /// Maps an entity class to a table.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }

        public string Schema { get; set; }
    }
}
