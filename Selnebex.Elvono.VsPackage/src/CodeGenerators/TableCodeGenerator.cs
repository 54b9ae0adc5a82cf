/*
 * Builds CodeDOM entity classes from a document's table descriptions and adds one class per table,
 * if that table is flagged for generation, to the given namespace. For each column it emits four
 * members: a private constant holding the property name, a public static getter for it, a private
 * backing field and a public get/set property with the column attribute. The injected factories
 * build the class, properties and attributes, and the name service turns column names into field
 * names; the generator puts their output together.
 */
using System;
using System.CodeDom;
using System.Diagnostics;
using System.Runtime.Serialization;
using Selnebex.Elvono.CodeDom;
using Selnebex.Elvono.Xml;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Entities;

namespace Selnebex.Elvono.VsPackage.CodeGenerators
{
  /// <summary>
  /// Holds only its four read-only collaborators, so one instance can generate code for any number
  /// of documents.
  /// </summary>
  internal class TableCodeGenerator
  {
    private readonly IClassNodeCodeFactory _classFactory;
    private readonly IPersistenceAttributeFactory _persistenceAttributeFactory;
    private readonly IPropertyNodeCodeFactory _propertyFactory;
    private readonly IPropertyFieldNameService _propertyFieldNameService;

    public IPersistenceAttributeFactory PersistenceAttributeFactory
    {
      get { return _persistenceAttributeFactory; }
    }

    public IPropertyFieldNameService PropertyFieldNameService
    {
      get { return _propertyFieldNameService; }
    }

    public IClassNodeCodeFactory ClassFactory
    {
      get { return _classFactory; }
    }

    public IPropertyNodeCodeFactory PropertyFactory
    {
      get { return _propertyFactory; }
    }

    public TableCodeGenerator(IClassNodeCodeFactory classFactory, IPersistenceAttributeFactory persistenceAttributeFactory, IPropertyNodeCodeFactory propertyFactory, IPropertyFieldNameService propertyFieldNameService)
    {
      _classFactory = classFactory;
      _persistenceAttributeFactory = persistenceAttributeFactory;
      _propertyFactory = propertyFactory;
      _propertyFieldNameService = propertyFieldNameService;
    }

    /// <summary>
    /// Builds a private static field named after the lowercased provider type name
    /// ("entityvalueassignprovider") that is set to a new EntityValueAssignProvider for
    /// typeof(typeName); typeName is emitted as a type reference, so it must name the class being
    /// generated.
    /// </summary>
    private static CodeMemberField GetDataObjectValueAssignerProviderField(string typeName)
    {
      var field = new CodeMemberField(typeof(IEntityValueAssignProvider), typeof(EntityValueAssignProvider).Name.ToLower())
      {
        InitExpression = new CodeObjectCreateExpression(typeof(EntityValueAssignProvider), new CodeTypeOfExpression(new CodeTypeReference(typeName))),
        Attributes = MemberAttributes.Private | MemberAttributes.Static,
      };

      return field;
    }

    /// <summary>
    /// Same pattern as the provider field: a private static field "entitymetadata" set to a new
    /// EntityMetaData for typeof(typeName).
    /// </summary>
    private static CodeTypeMember GetDataObjectMetaDataField(string typeName)
    {
      var field = new CodeMemberField(typeof(EntityMetaData), typeof(EntityMetaData).Name.ToLower())
      {
        InitExpression = new CodeObjectCreateExpression(typeof(EntityMetaData), new CodeTypeOfExpression(new CodeTypeReference(typeName))),
        Attributes = MemberAttributes.Private | MemberAttributes.Static,
      };

      return field;
    }

    /// <summary>
    /// Tables are visited in document order, and a table with Generate false gets no class at all.
    /// </summary>
    public void GenerateCode(CodeNamespace @namespace, IDocument document)
    {
      foreach (ITableNode tableNode in document.Tables)
      {
        if (!tableNode.Generate)
          continue;

        CodeTypeDeclaration classNode = ClassFactory.Create(tableNode, typeof(Entity));

        var valueAssignerField = GetDataObjectValueAssignerProviderField(classNode.Name);

        var persistenceMetaDataField = GetDataObjectMetaDataField(classNode.Name);
        classNode.Members.Add(valueAssignerField);
        classNode.Members.Add(persistenceMetaDataField);

        classNode.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(SerializableAttribute))));
        classNode.CustomAttributes.Add(PersistenceAttributeFactory.CreateTable(tableNode.TableName, tableNode.TableSchema));

        // The class is added before its members are filled in; this works because the namespace
        // holds a reference to the same declaration.
        @namespace.Types.Add(classNode);

        foreach (IColumnNode columnNode in tableNode.Columns)
        {
          // The field name comes from GenerateName, while the constant's name below comes from
          // ColumnName, so the two can differ.
          string fieldDataName = PropertyFieldNameService.GetFieldName(columnNode.GenerateName);

          // For example, column "OrderId" gives the constant "ORDERID_PROPERTY"; two columns whose
          // names differ only in case would produce the same name.
          var propertyNameField = new CodeMemberField(typeof(string), String.Format("{0}_PROPERTY", columnNode.ColumnName.ToUpper()));
          CodeMemberProperty propertyNameProperty = PropertyFactory.Create(columnNode, propertyNameField, PropertyAccess.Get);
          // The order matters: the constant captures the factory-made property name before
          // "Property" is appended. With property "OrderId", the constant holds "OrderId" and the
          // static getter becomes "OrderIdProperty"; swapping these two lines would store
          // "OrderIdProperty".
          propertyNameField.InitExpression = new CodePrimitiveExpression(propertyNameProperty.Name);
          propertyNameProperty.Name += "Property";
          // These assignments replace whatever attributes the factory set.
          propertyNameField.Attributes = MemberAttributes.Private | MemberAttributes.Const;
          propertyNameProperty.Attributes = MemberAttributes.Public | MemberAttributes.Static;

          var dataField = new CodeMemberField(columnNode.DataType, fieldDataName) { Attributes = MemberAttributes.Private };
          // OptionalField lets serialized data that lacks this field still deserialize, and
          // DebuggerBrowsable Never hides the raw field in debugger views.
          dataField.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(OptionalFieldAttribute))));
          dataField.CustomAttributes.Add(PersistenceAttributeFactory.CreateDebuggerBrowsable(DebuggerBrowsableState.Never));

          CodeMemberProperty dataProperty = PropertyFactory.Create(columnNode, dataField, PropertyAccess.GetSet);
          // The key flags check the column's ColumnName, not its GenerateName, against the table's
          // primary-key and foreign-key name lists.
          dataProperty.CustomAttributes.Add(PersistenceAttributeFactory.CreateColumn(columnNode, tableNode.PrimaryKeys.Contains(columnNode.ColumnName), tableNode.ForeignKeys.Contains(columnNode.ColumnName)));
          dataProperty.CustomAttributes.Add(PersistenceAttributeFactory.CreateDebuggerNonUserCode());

          // Each column's members are added in this order: constant, field, name getter, then data
          // property.
          classNode.Members.Add(propertyNameField);
          classNode.Members.Add(dataField);
          classNode.Members.Add(propertyNameProperty);
          classNode.Members.Add(dataProperty);
        }
      }
    }
  }
}
