/*
 * Builds CodeDom attribute declarations for generated entity code. These are a table attribute
 * carrying a name and schema, a column attribute carrying a column node's database metadata, and
 * the DebuggerBrowsable and DebuggerNonUserCode attributes. Each attribute is built from a type
 * reference plus named arguments whose names come from the constants below. The column attribute's
 * storage value is derived through the injected field-name service, so it names a backing field
 * rather than the property.
 */
using System;
using System.CodeDom;
using System.Diagnostics;
using Elvono.Persistence.Database.Entities;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class ElvonoPersistenceAttributeFactory : IPersistenceAttributeFactory
    {
        /// <summary>
        /// Named-argument names written into the generated attributes; each must match a settable
        /// public member of the referenced attribute type, or the generated code will not compile.
        /// </summary>
        private const string NAME = "Name";
        private const string SCHEMA = "Schema";
        private const string SIZE = "Size";
        private const string ISNULLABLE = "IsNullable";
        private const string ISPRIMARYKEY = "IsPrimaryKey";
        private const string ISFOREIGNKEY = "IsForeignKey";
        private const string ORDINAL = "Ordinal";
        private const string STORAGE = "Storage";
        private const string ISAUTOINCREMENT = "IsAutoIncrement";

        private readonly IPropertyFieldNameService _propertyFieldNameService;

        public ElvonoPersistenceAttributeFactory(IPropertyFieldNameService propertyFieldNameService)
        {
            _propertyFieldNameService = propertyFieldNameService;
        }

        private IPropertyFieldNameService PropertyFieldNameService { get { return _propertyFieldNameService; } }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IPersistenceAttributeFactory. Both values are emitted as literals, e.g. Name = "Orders",
        /// Schema = "dbo".
        /// </summary>
        CodeAttributeDeclaration IPersistenceAttributeFactory.CreateTable(string tableName, string tableSchema)
        {
            var generatedCodeReference = new CodeTypeReference(typeof(TableAttribute));
            var generatedCode = new CodeAttributeDeclaration(generatedCodeReference);

            generatedCode.Arguments.Add(new CodeAttributeArgument(NAME, new CodePrimitiveExpression(tableName)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(SCHEMA, new CodePrimitiveExpression(tableSchema)));

            return generatedCode;
        }

        CodeAttributeDeclaration IPersistenceAttributeFactory.CreateColumn(IColumnNode column, bool isPrimaryKey, bool isForeignKey)
        {
            var generatedCodeReference = new CodeTypeReference(typeof(ColumnAttribute));
            var generatedCode = new CodeAttributeDeclaration(generatedCodeReference);

            generatedCode.Arguments.Add(new CodeAttributeArgument(NAME, new CodePrimitiveExpression(column.ColumnName)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(ISPRIMARYKEY, new CodePrimitiveExpression(isPrimaryKey)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(ISFOREIGNKEY, new CodePrimitiveExpression(isForeignKey)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(ISNULLABLE, new CodePrimitiveExpression(column.AllowDBNull)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(SIZE, new CodePrimitiveExpression(column.ColumnSize)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(ORDINAL, new CodePrimitiveExpression(column.ColumnOrdinal)));
            generatedCode.Arguments.Add(new CodeAttributeArgument(ISAUTOINCREMENT, new CodePrimitiveExpression(column.IsAutoIncrement)));
            // Storage holds the backing-field name: with PropertyFieldNameService, a GenerateName
            // of Title yields "_Title", the same name that service gives other generators.
            generatedCode.Arguments.Add(new CodeAttributeArgument(STORAGE, new CodePrimitiveExpression(PropertyFieldNameService.GetFieldName(column.GenerateName))));

            return generatedCode;
        }

        public CodeAttributeDeclaration CreateDebuggerBrowsable(DebuggerBrowsableState state)
        {
            var attributeReference = new CodeTypeReference(typeof(DebuggerBrowsableAttribute));
            var element = new CodeAttributeDeclaration(attributeReference);
            // The state is emitted as a named field reference such as
            // DebuggerBrowsableState.Never, found by looking up the enum member name, rather than
            // as a number.
            var parameter = new CodeAttributeArgument(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(DebuggerBrowsableState)), Enum.GetName(typeof(DebuggerBrowsableState), state)));

            element.Arguments.Add(parameter);

            return element;
        }

        public CodeAttributeDeclaration CreateDebuggerNonUserCode()
        {
            var attributeReference = new CodeTypeReference(typeof(DebuggerNonUserCodeAttribute));

            // This attribute takes no arguments; it marks the generated member as non-user code
            // for debuggers.
            return new CodeAttributeDeclaration(attributeReference);
        }
    }
}
