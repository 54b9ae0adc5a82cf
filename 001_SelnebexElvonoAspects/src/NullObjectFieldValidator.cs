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
            if(eventArgs.ExposedFieldValue == null
                && !eventArgs.DeclaringType.IsValueType)
            {
                throw new ArgumentNullException(eventArgs.FieldInfo.Name);
            }
        }
    }
}
