using System.CodeDom;
using System.Collections.Generic;

namespace Selnebex.Elvono.CodeDom
{
    /// <summary>
    /// Builds the namespace of the generated code with its imports.
    /// </summary>
    public interface INamespaceCodeFactory
    {
        CodeNamespace Create(IEnumerable<string> namespaces);
    }
}
