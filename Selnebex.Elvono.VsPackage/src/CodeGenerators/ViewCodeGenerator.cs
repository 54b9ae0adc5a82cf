/*
 * Builds CodeDOM entity classes from a document's view descriptions, one per view flagged for
 * generation, as TableCodeGenerator does for tables. Views are read-only: the class passes the
 * read-only WriteableState to Entity, and its column properties have getters only.
 */
using System;
using System.CodeDom;
using System.Diagnostics;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Entities;
using Selnebex.Elvono.CodeDom;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.VsPackage.CodeGenerators
{
  internal class ViewCodeGenerator
  {
    private readonly IClassNodeCodeFactory _classFactory;
    private readonly IPersistenceAttributeFactory _persistenceAttributeFactory;
    private readonly IPropertyNodeCodeFactory _propertyFactory;
    private readonly IPropertyFieldNameService _properyFieldNameService;

    public ViewCodeGenerator(IClassNodeCodeFactory classFactory, IPersistenceAttributeFactory persistenceAttributeFactory, IPropertyNodeCodeFactory propertyFactory, IPropertyFieldNameService properyFieldNameService)
    {
      _classFactory = classFactory;
      _persistenceAttributeFactory = persistenceAttributeFactory;
      _propertyFactory = propertyFactory;
      _properyFieldNameService = properyFieldNameService;
    }

    /// <summary>
    /// Adds one entity class per view whose Generate flag is set; views with the flag off add
    /// nothing to the namespace.
    /// </summary>
    public void GenerateCode(CodeNamespace @namespace, IDocument document)
    {
      foreach (IViewNode viewNode in document.Views)
      {
        if (!viewNode.Generate)
          continue;

        CodeTypeDeclaration classNode = _classFactory.Create(viewNode, typeof(Entity));
        classNode.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(SerializableAttribute))));
        // The view gets the same table attribute as a table, built from the view's name and
        // schema.
        classNode.CustomAttributes.Add(_persistenceAttributeFactory.CreateTable(viewNode.ViewName, viewNode.ViewSchema));

        var constructor = new CodeConstructor { Attributes = MemberAttributes.Public };
        // Emits a reference to the enum field named by WriteableState.False.ToString(), so the
        // generated constructor reads base(WriteableState.False).
        constructor.BaseConstructorArgs.Add(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(WriteableState)), WriteableState.False.ToString()));
        classNode.Members.Add(constructor);
        // The class joins the namespace before its columns are added; the later Members.Add calls
        // change the same declaration object, so the columns still appear in it.
        @namespace.Types.Add(classNode);

        foreach (IColumnNode columnNode in viewNode.Columns)
        {
          // The constant's name is the column name in upper case plus _PROPERTY; for example,
          // column city gives CITY_PROPERTY.
          var propertyNameField = new CodeMemberField(typeof(string), String.Format("{0}_PROPERTY", columnNode.ColumnName.ToUpper()));
          CodeMemberProperty propertyNameProperty = _propertyFactory.Create(columnNode, propertyNameField, PropertyAccess.Get);
          // The constant's value is the name that the property factory chose, and it must be read
          // before the next line appends "Property". A property named City gives the value "City"
          // and the static property CityProperty.
          propertyNameField.InitExpression = new CodePrimitiveExpression(propertyNameProperty.Name);
          propertyNameProperty.Name += "Property";
          propertyNameField.Attributes = MemberAttributes.Private | MemberAttributes.Const;
          propertyNameProperty.Attributes = MemberAttributes.Public | MemberAttributes.Static;

          // The field name comes from GenerateName, not ColumnName, so renaming a column's
          // generated name also renames its field.
          var dataField = new CodeMemberField(columnNode.DataType, _properyFieldNameService.GetFieldName(columnNode.GenerateName)) { Attributes = MemberAttributes.Private };
          dataField.CustomAttributes.Add(_persistenceAttributeFactory.CreateDebuggerBrowsable(DebuggerBrowsableState.Never));

          CodeMemberProperty dataProperty = _propertyFactory.Create(columnNode, dataField, PropertyAccess.Get);
          dataProperty.CustomAttributes.Add(_persistenceAttributeFactory.CreateColumn(columnNode, false, false));
          dataProperty.CustomAttributes.Add(_persistenceAttributeFactory.CreateDebuggerNonUserCode());

          // The generated class lists the members in this order: constant, field, name property,
          // data property.
          classNode.Members.Add(propertyNameField);
          classNode.Members.Add(dataField);
          classNode.Members.Add(propertyNameProperty);
          classNode.Members.Add(dataProperty);
        }
      }
    }
  }
}
