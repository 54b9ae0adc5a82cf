/*
 * Field aspect that throws ArgumentNullException, named after the field, when null is assigned to
 * a field of reference type.
 */
using System;
using PostSharp.Laos;

namespace Selnebex.Elvono.Aspects
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Field)]
    public class NullObjectFieldValidator : OnFieldAccessAspect
    {
        public override void OnSetValue(FieldAccessEventArgs eventArgs)
        {
            // Value-type fields, including Nullable ones, are not checked.
            if(eventArgs.ExposedFieldValue == null
                && !eventArgs.FieldInfo.FieldType.IsValueType)
            {
                throw new ArgumentNullException(eventArgs.FieldInfo.Name);
            }
        }
    }
}
