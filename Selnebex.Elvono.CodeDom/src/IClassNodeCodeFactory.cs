using System;
using System.CodeDom;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds the declaration shell of a generated class from a class node.
    /// </summary>
    public interface IClassNodeCodeFactory
    {
        CodeTypeDeclaration Create(IClass node, Type baseType);
    }
}
