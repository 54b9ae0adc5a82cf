// Stand-in for the PostSharp.Laos post-compiler's base types (not served): only the members
// that NullObjectFieldValidator uses. It weaves nothing; a field aspect is a plain attribute here.
using System;
using System.Reflection;

namespace PostSharp.Laos
{
    [Serializable]
    public abstract class OnFieldAccessAspect : Attribute
    {
        public virtual void OnSetValue(FieldAccessEventArgs eventArgs)
        {
        }
    }

    public class FieldAccessEventArgs : EventArgs
    {
        public FieldAccessEventArgs(FieldInfo fieldInfo, object exposedFieldValue)
        {
            FieldInfo = fieldInfo;
            ExposedFieldValue = exposedFieldValue;
        }

        public FieldInfo FieldInfo { get; private set; }

        public object ExposedFieldValue { get; set; }
    }
}
