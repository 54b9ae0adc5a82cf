/*
 * Creates an unnamed CodeDom namespace with one import per given string, in input order; an empty
 * sequence yields a namespace without imports.
 */
using System.CodeDom;
using System.Collections.Generic;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class NamespaceCodeFactory : INamespaceCodeFactory
    {
        public CodeNamespace Create(IEnumerable<string> namespaces)
        {
            var generatedCode = new CodeNamespace();

            foreach (var ns in namespaces)
            {
                generatedCode.Imports.Add(new CodeNamespaceImport(ns));
            }

            return generatedCode;
        }
    }
}
