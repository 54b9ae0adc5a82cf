/*
 * Generates CodeDom properties for entity classes. Create wraps an existing field: its getter
 * returns the field, and the access flags decide whether the property has no setter, a plain
 * assigning setter, or a change-tracking setter. The change-tracking setter marks the entity
 * modified and raises a change notification. CreateReadOnly instead returns a fixed constant. The
 * generated code calls GetState, SetState and OnNotifyPropertyChanged on the class it is placed
 * in, so that class has to provide them.
 */
using System;
using System.CodeDom;
using Elvono.Persistence.Entities;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.CodeDom.Impl
{
    internal class PropertyNodeCodeFactory : IPropertyNodeCodeFactory, IEquatable<PropertyNodeCodeFactory>
    {
        public bool Equals(PropertyNodeCodeFactory propertyNodeCodeFactory)
        {
            return !ReferenceEquals(propertyNodeCodeFactory, null);
        }

        public CodeMemberProperty Create(IProperty node, CodeMemberField field, PropertyAccess access)
        {
            var property = new CodeMemberProperty();

            // The property takes the field's type, so the getter and setter need no conversion.
            property.Type = field.Type;
            property.Name = node.GenerateName;
            property.Attributes = (MemberAttributes)Enum.Parse(typeof(MemberAttributes), node.GenerateAccess.ToString());

            property.GetStatements.Add(GetGetterStatement(field.Name));

            // Write is tested first, so when both Write and UndoWrite are set the plain setter
            // wins. With neither flag, SetStatements stays empty and CodeDom emits a get-only
            // property.
            if ((access & PropertyAccess.Write) == PropertyAccess.Write)
            {
                property.SetStatements.Add(GetSetterStatement(field.Name));
            }
            else if ((access & PropertyAccess.UndoWrite) == PropertyAccess.UndoWrite)
            {
                property.SetStatements.Add(GetSetterStatementHasPropertyChanged(field.Name, node.GenerateName));
            }

            return property;
        }

        public CodeMemberProperty CreateReadOnly(IProperty node, CodePrimitiveExpression expression)
        {
            var property = new CodeMemberProperty();

            // The property type is the runtime type of the constant, e.g. 5 gives System.Int32; a
            // null Value would throw here.
            property.Type = new CodeTypeReference(expression.Value.GetType());
            property.Name = node.GenerateName;
            property.Attributes = (MemberAttributes)Enum.Parse(typeof(MemberAttributes), node.GenerateAccess.ToString());

            property.GetStatements.Add(new CodeMethodReturnStatement(expression));

            return property;
        }

        /// <summary>
        /// Builds a setter of the form: if (_f != value) { if (this.GetState() ==
        /// EntityState.Unchanged) this.SetState(EntityState.Modified); _f = value;
        /// OnNotifyPropertyChanged("P"); }. Assigning an equal value therefore neither changes
        /// state nor notifies. Only an Unchanged entity is moved to Modified; entities in any other
        /// state keep that state.
        /// </summary>
        private static CodeConditionStatement GetSetterStatementHasPropertyChanged(string fieldName, string propertyName)
        {
            var equalityExpression = new CodeBinaryOperatorExpression();

            equalityExpression.Left = new CodeTypeReferenceExpression(fieldName);
            equalityExpression.Operator = CodeBinaryOperatorType.IdentityInequality;
            equalityExpression.Right = new CodeTypeReferenceExpression("value");

            var identityChangedExpression = new CodeBinaryOperatorExpression();

            identityChangedExpression.Left = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "GetState");
            identityChangedExpression.Operator = CodeBinaryOperatorType.IdentityEquality;
            identityChangedExpression.Right = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(EntityState)), Enum.GetName(typeof(EntityState), EntityState.Unchanged));

            var trueCondition = new CodeConditionStatement();

            trueCondition.Condition = identityChangedExpression;
            trueCondition.TrueStatements.Add(GetSetStateStatement(EntityState.Modified));

            var entityCondition = new CodeConditionStatement();

            entityCondition.Condition = equalityExpression;
            entityCondition.TrueStatements.Add(trueCondition);
            // The state check runs before the assignment and the notification after it, so
            // listeners read the new value.
            entityCondition.TrueStatements.Add(GetSetterStatement(fieldName));
            entityCondition.TrueStatements.Add(GetNotifyPropertyChangedSetterStatement(propertyName));

            return entityCondition;
        }

        private static CodeExpression GetNotifyPropertyChangedSetterStatement(string propertyName)
        {
            // A null target makes CodeDom emit the call without a this qualifier.
            return new CodeMethodInvokeExpression(null, "OnNotifyPropertyChanged", new CodePrimitiveExpression(propertyName));
        }

        private static CodeStatement GetSetterStatement(string fieldName)
        {
            var statement = new CodeAssignStatement();

            statement.Left = new CodeVariableReferenceExpression(fieldName);
            statement.Right = new CodePropertySetValueReferenceExpression();

            return statement;
        }

        private static CodeExpression GetSetStateStatement(EntityState state)
        {
            var trueStateExpression = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(EntityState)), Enum.GetName(typeof(EntityState), state));
            return new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "SetState", trueStateExpression);
        }

        private static CodeStatement GetGetterStatement(string fieldName)
        {
            var statement = new CodeMethodReturnStatement();

            // The argument-reference expression serves only to emit the bare field name.
            statement.Expression = new CodeArgumentReferenceExpression(fieldName);

            return statement;
        }
    }
}
