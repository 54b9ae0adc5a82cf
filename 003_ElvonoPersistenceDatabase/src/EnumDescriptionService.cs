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

            string str2 = value.ToString();
            FieldInfo field = value.GetType().GetField(str2);
            object[] customAttributes = field.GetCustomAttributes(typeof(EnumDescriptionAttribute), true);
            if ((customAttributes == null) || (customAttributes.Length <= 0))
            {
                return str2;
            }
            return ((EnumDescriptionAttribute)customAttributes[0]).Description;
        }
    }
}
