/*
 * Turns an enum value into display text: the Description of an EnumDescriptionAttribute on its
 * member, or the member name when there is none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Elvono.Persistence.Database
{
    /// <summary>
    /// Service ready to serve pretty enum descriptions. 
    /// </summary>
    [Serializable]
    internal class EnumDescriptionService
    {
        internal string GetDescription(Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string name = value.ToString();
            // A combined flags value or an undefined number has no single field with that name, so
            // GetField returns null and the next line throws.
            FieldInfo field = value.GetType().GetField(name);
            object[] customAttributes = field.GetCustomAttributes(typeof(EnumDescriptionAttribute), true);
            if ((customAttributes == null) || (customAttributes.Length <= 0))
            {
                return name;
            }
            return ((EnumDescriptionAttribute)customAttributes[0]).Description;
        }
    }
}
