using System.CodeDom;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds a generated property over a field, with the accessors that the access asks for.
    /// </summary>
    public interface IPropertyNodeCodeFactory
    {
        CodeMemberProperty Create(IProperty node, CodeMemberField field, PropertyAccess access);
    }
}
