/*
 * Turns a class node into an empty CodeDom class declaration, taking its name and access from the
 * node and optionally deriving it from a supplied base type.
 */
using System;
using System.CodeDom;
using System.Reflection;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class ClassNodeCodeFactory : IClassNodeCodeFactory
    {
        private readonly ISummaryCommentFactory _summaryFactory;

        public ClassNodeCodeFactory(ISummaryCommentFactory summaryFactory)
        {
            _summaryFactory = summaryFactory;
        }

        public ISummaryCommentFactory SummaryFactory { get { return _summaryFactory; } }
       
        public CodeTypeDeclaration Create(IClass node, Type baseType)
        {
            var generatedCode = new CodeTypeDeclaration(node.GenerateName);

            // The access value's name must match a TypeAttributes member name, or a
            // comma-separated list of them, or Enum.Parse throws ArgumentException.
            generatedCode.TypeAttributes = (TypeAttributes) Enum.Parse(typeof(TypeAttributes), node.GenerateAccess.ToString());

            if (baseType != null)
            {
                generatedCode.BaseTypes.Add(new CodeTypeReference(baseType));
            }

            generatedCode.IsClass = true;
            // Being partial lets another declaration of the same class add members.
            generatedCode.IsPartial = true;

            return generatedCode;
        }
    }
}
