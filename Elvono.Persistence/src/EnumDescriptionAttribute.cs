/*
 * Attaches one fixed description string to an enum or enum field. CompoundOperator uses it to
 * attach the keyword text for each connective.
 */
using System;

namespace Elvono.Persistence
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, 
        AllowMultiple=false)]
    public class EnumDescriptionAttribute : Attribute
    {
        public string Description
        {
            get { return this._description;}            
        }

        private readonly string _description;

        public EnumDescriptionAttribute(string description)
        {
            this._description = description;
        }
    }
}
