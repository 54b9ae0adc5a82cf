/*
 * Separators for sort clauses, each carrying its literal text in a description attribute.
 */
using System;

namespace Elvono.Persistence.Database.Sorter
{
    [Serializable]
    internal enum SortSeparator
    {
        /// <summary>
        /// Space
        /// </summary>
        [EnumDescription(" ")]
        Space 
       ,/// <summary>
       /// Comma
       /// </summary>
       [EnumDescription(",")]
        Comma
    }
}
