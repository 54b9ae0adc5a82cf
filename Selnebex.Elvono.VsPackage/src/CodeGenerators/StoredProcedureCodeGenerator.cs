/*
 * Turns each stored-procedure node of a mapping document into a CodeDOM class derived from
 * StoredProcedure and adds these classes to the given namespace. GenerateCode drives the work: for
 * each node marked for generation it gets a class shell from the class factory. It adds a constant
 * holding the procedure name, a static escape-provider factory, three constructors that pass that
 * constant to the base class, and a CreateCommand override. The override's statements are appended
 * in a fixed order: connection check, escape provider, command creation, command text and type,
 * optional transaction, one block per parameter, then the return.
 */
using System;
using System.CodeDom;
using System.Data;
using Elvono.Persistence;
using Elvono.Persistence.Database;
using Elvono.Persistence.Database.Commands;
using Selnebex.Elvono.CodeDom;
using Selnebex.Elvono.Xml;

namespace Selnebex.Elvono.VsPackage.CodeGenerators
{
    internal class StoredProcedureCodeGenerator
    {
        /// <summary>
        /// Each name is used both where a generated member or local is declared and where separate
        /// helpers reference it, so declarations and references stay consistent only while they
        /// share these constants.
        /// </summary>
        private const string COMMANDTEXTNAME = "commandText";
        private const string COMMANDNAME = "command";
        private const string CONNECTIONNAME = "connection";
        private const string TRANSACTIONNAME = "transaction";

        private const string QUERYESCAPEPROVIDERFACTORYNAME = "queryEscapeProviderFactory";
        private const string ESCAPEPROVIDERNAME = "escapeProvider";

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

        public StoredProcedureCodeGenerator(
            IClassNodeCodeFactory classFactory,
            IPersistenceAttributeFactory persistenceAttributeFactory,
            IPropertyNodeCodeFactory propertyFactory,
            IPropertyFieldNameService propertyFieldNameService)
        {
            _classFactory = classFactory;
            _persistenceAttributeFactory = persistenceAttributeFactory;
            _propertyFactory = propertyFactory;
            _propertyFieldNameService = propertyFieldNameService;
        }

        /// <summary>
        /// Emits a private constant string set to the procedure name. For example, procedure
        /// "GetOrders" yields const string commandText = "GetOrders", which the constructors and
        /// CreateCommand then reference.
        /// </summary>
        private static CodeMemberField GetCommandText(string storedProcedureName, string fieldName)
        {
            var member = new CodeMemberField(typeof (string), fieldName);
            member.InitExpression = new CodePrimitiveExpression(storedProcedureName);

            member.Attributes = MemberAttributes.Const|MemberAttributes.Private;

            return member;
        }

        /// <summary>
        /// Nodes whose Generate flag is false are skipped entirely. Every other node adds exactly
        /// one class to the namespace, in document order, and an empty procedure list adds nothing.
        /// </summary>
        internal void GenerateCode(CodeNamespace @namespace, IDocument document)
        {
            foreach (IStoredProcedureNode classNode in document.StoredProcedures)
            {
                if (classNode.Generate == false)
                {
                    continue;
                }

                // The class factory supplies the declaration shell with StoredProcedure as its
                // base type; everything added after this builds on that base.
                var classDeclaration = ClassFactory.Create(classNode, typeof (StoredProcedure));

                classDeclaration.Members.Add(GetCommandText(classNode.StoredProcedureName, COMMANDTEXTNAME));
                classDeclaration.Members.Add(GetQueryEscapeProviderFactoryMember(QUERYESCAPEPROVIDERFACTORYNAME));

                var defaultConstructor = GetDefaultConstructor(COMMANDTEXTNAME);
                classDeclaration.Members.Add(defaultConstructor);

                var connectionConstructor = GetConnectionConstructor(COMMANDTEXTNAME, CONNECTIONNAME);
                classDeclaration.Members.Add(connectionConstructor);

                var connectionTransactionConstructor = GetConnectionTransactionConstructor(COMMANDTEXTNAME, CONNECTIONNAME, TRANSACTIONNAME);
                classDeclaration.Members.Add(connectionTransactionConstructor);

                // The method is created here with an empty body and stays open: fixed statements
                // come next, the parameter loop appends after them, and the return is added only
                // after the loop, so it stays the last statement.
                var commandMethod = GetCreateCommandMethod();

                // The connection check goes first, so the escape-provider and command statements
                // that follow never run against a null Connection.
                var connectionConditionStatement = GetConnectionConditionStatement();
                commandMethod.Statements.Add(connectionConditionStatement);

                var escapeProvider = GetEscapeProvider(QUERYESCAPEPROVIDERFACTORYNAME, ESCAPEPROVIDERNAME);
                commandMethod.Statements.Add(escapeProvider);

                // The declaration statement is kept because its Name is reused for references in
                // each parameter block and in the final return.
                var command = GetCommand(COMMANDNAME);
                commandMethod.Statements.Add(command);

                var commandTextAssignment = GetCommandCommandTextAssignment(COMMANDTEXTNAME, COMMANDNAME);
                commandMethod.Statements.Add(commandTextAssignment);

                var commandTypeAssignment = GetCommandCommandTypeAssignment(COMMANDNAME);
                commandMethod.Statements.Add(commandTypeAssignment);

                // The transaction check is the last fixed statement, so parameter blocks are
                // appended after it.
                var transactionConditionStatement = GetTransactionConditionStatement(COMMANDNAME);
                commandMethod.Statements.Add(transactionConditionStatement);

                classDeclaration.Members.Add(commandMethod);

                foreach (IParameterNode propertyNode in classNode.Parameters)
                {
                    // The backing field name comes from the name service, using the parameter's
                    // generated property name.
                    var fieldName = PropertyFieldNameService.GetFieldName(propertyNode.GenerateName);

                    // The constant is named after the upper-cased parameter name; for example,
                    // parameter "customerId" gives CUSTOMERID_PROPERTY.
                    var codePropertyField = new CodeMemberField(typeof (String),
                                                                string.Format("{0}_PROPERTY", propertyNode.ParameterName.ToUpper()));
                    var codePropertyProperty = PropertyFactory.Create(propertyNode, codePropertyField, PropertyAccess.Get);
                    // The constant takes the property's name before the suffix is added. For
                    // example, if the factory names the property "CustomerId", the constant holds
                    // "CustomerId" and the static getter becomes CustomerIdProperty.
                    codePropertyField.InitExpression = new CodePrimitiveExpression(codePropertyProperty.Name);

                    codePropertyProperty.Name = codePropertyProperty.Name + "Property";

                    codePropertyField.Attributes = MemberAttributes.Const|MemberAttributes.Private;
                    // These attributes overwrite whatever the factory set, making the constant
                    // private and the name getter public static.
                    codePropertyProperty.Attributes = MemberAttributes.Static|MemberAttributes.Public;

                    // The backing field is typed by the parameter's data type, and the factory
                    // wraps it in a property created with set access.
                    var codeField = new CodeMemberField(propertyNode.DataType, fieldName);
                    codeField.Attributes = MemberAttributes.Private;

                    var codeProperty = PropertyFactory.Create(propertyNode, codeField, PropertyAccess.Set);

                    classDeclaration.Members.Add(codePropertyField);
                    classDeclaration.Members.Add(codeField);
                    classDeclaration.Members.Add(codePropertyProperty);
                    classDeclaration.Members.Add(codeProperty);

                    // Appends this parameter's statements to CreateCommand, after the fixed
                    // statements and any earlier parameters, so parameters are added to the
                    // command in node order.
                    AddNewParameterToCommandMethod(propertyNode, commandMethod, command, ESCAPEPROVIDERNAME);
                }

                // The return is appended only after every parameter block, so the command is
                // returned with all its parameters attached.
                var name = new CodeVariableReferenceExpression(command.Name);
                var returnStatement = new CodeMethodReturnStatement(name);

                commandMethod.Statements.Add(returnStatement);

                @namespace.Types.Add(classDeclaration);
            }
        }

        /// <summary>
        /// Appends five statements for one parameter: it declares a local from
        /// command.CreateParameter(), then sets Direction, ParameterName and Value, and finally
        /// passes the local to command.AddParameter. For example, ParameterName "CustomerId" gives
        /// the local customerIdParameter.
        /// </summary>
        private static void AddNewParameterToCommandMethod(IParameterNode parameterNode,
                                                          CodeMemberMethod commandMethod,
                                                          CodeVariableDeclarationStatement command,
                                                          string escapeProvider)
        {
            var parameterName = string.Format("{0}Parameter", GetLowerFirstCharacter(parameterNode.ParameterName));

            var createParameterVariableDeclarationStatement = new CodeVariableDeclarationStatement(typeof (IParameter),
                                                                                                    parameterName,
                                                                                                    new CodeMethodInvokeExpression(
                                                                                                        new CodeVariableReferenceExpression(
                                                                                                            command.Name),
                                                                                                        "CreateParameter"));

            commandMethod.Statements.Add(createParameterVariableDeclarationStatement);


            // The direction is written as a named enum member looked up from the node's value, for
            // example ParameterDirection.Input, rather than as a number.
            var newTypeDirection = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ParameterDirection)), Enum.GetName(typeof(ParameterDirection), parameterNode.Direction));
            var parameterDirection = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(parameterName), "Direction");
            var assignParameterDirection = new CodeAssignStatement(parameterDirection, newTypeDirection);
            commandMethod.Statements.Add(assignParameterDirection);

            // The parameter name is built at run time of the generated code. The literal is "{0}"
            // followed by the parameter name, for example "{0}CustomerId", so string.Format puts
            // the escape provider's ParameterEscape value in front.
            var parameterParameterNamePlusEscape = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(string)), "Format"
                                                                               , new CodePrimitiveExpression(string.Format("{0}{1}", "{0}", parameterNode.ParameterName))
                                                                               , new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(escapeProvider), "ParameterEscape"));
            var parameterParameterName = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(parameterName), "ParameterName");
            var assignParameterParameterName = new CodeAssignStatement(parameterParameterName, parameterParameterNamePlusEscape);

            commandMethod.Statements.Add(assignParameterParameterName);

            // The value is read from the instance property whose name is the node's GenerateName,
            // the same name the property factory was given for this parameter.
            var variableReferenceName = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), parameterNode.GenerateName);

            var parameterValue = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(parameterName), "Value");
            var assignParameterValue = new CodeAssignStatement(parameterValue, variableReferenceName);

            commandMethod.Statements.Add(assignParameterValue);

            // An argument reference renders only the identifier, so it resolves to the local
            // declared at the top of this block.
            var addParameterToCommand = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(command.Name), "AddParameter",
                                                                        new CodeArgumentReferenceExpression(parameterName));

            commandMethod.Statements.Add(addParameterToCommand);
        }

        /// <summary>
        /// Lowers only the first character, using the current culture, and leaves the rest
        /// unchanged. For example, "CustomerId" becomes "customerId" and "A" becomes "a"; null or
        /// empty input is returned as is.
        /// </summary>
        private static string GetLowerFirstCharacter(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            var length = source.Length;
            var first = source[0].ToString().ToLower();

            if (1 != length)
            {
                return string.Format("{0}{1}", first, source.Substring(1, length - 1));
            }

            return first;
        }

        /// <summary>
        /// Builds if (Transaction != null) command.Transaction = Transaction;. Transaction is
        /// emitted as a bare identifier that the generated class must resolve itself.
        /// </summary>
        private static CodeConditionStatement GetTransactionConditionStatement(string commandName)
        {
            var name = "Transaction";

            var condition = new CodeBinaryOperatorExpression();
            condition.Left = new CodeTypeReferenceExpression(name);
            condition.Operator = CodeBinaryOperatorType.IdentityInequality;
            condition.Right = new CodePrimitiveExpression(null);

            var trueAssign = new CodeAssignStatement();
            trueAssign.Left = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(commandName), name);
            trueAssign.Right = new CodeVariableReferenceExpression(name);

            var conditionStatement = new CodeConditionStatement();
            conditionStatement.Condition = condition;
            conditionStatement.TrueStatements.Add(trueAssign);

            return conditionStatement;
        }

        /// <summary>
        /// Builds command.CommandType = CommandType.StoredProcedure;, which is the same for every
        /// generated class.
        /// </summary>
        private static CodeAssignStatement GetCommandCommandTypeAssignment(string commandName)
        {
            var storedProcedureCommandType = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof (CommandType)),
                                                            Enum.GetName(typeof (CommandType), CommandType.StoredProcedure));
            var commandTypeProperty = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(commandName),
                                                                       "CommandType");
            return new CodeAssignStatement(commandTypeProperty, storedProcedureCommandType);
        }

        /// <summary>
        /// Builds command.CommandText = commandText;, pointing the command at the constant produced
        /// by GetCommandText.
        /// </summary>
        private static CodeAssignStatement GetCommandCommandTextAssignment(string commandTextName, string commandName)
        {
            var commandTextProperty = new CodeFieldReferenceExpression(new CodeVariableReferenceExpression(commandName),
                                                                       "CommandText");
            var commandTextConstant = new CodeVariableReferenceExpression(commandTextName);
            return new CodeAssignStatement(commandTextProperty, commandTextConstant);
        }

        /// <summary>
        /// Builds ICommand command = Connection.CreateCommand();, which relies on the connection
        /// check placed before it.
        /// </summary>
        private static CodeVariableDeclarationStatement GetCommand(string commandName)
        {
            var codeVariableReferenceExpression = new CodeVariableReferenceExpression("Connection");
            var createCommandInvokeExpression = new CodeMethodInvokeExpression(codeVariableReferenceExpression, "CreateCommand");

            return new CodeVariableDeclarationStatement(typeof(ICommand), commandName, createCommandInvokeExpression);
        }

        /// <summary>
        /// Builds a private static field set to new QueryEscapeProviderFactory() and typed as the
        /// interface, so all instances of one generated class share a single factory.
        /// </summary>
        private static CodeTypeMember GetQueryEscapeProviderFactoryMember(string fieldName)
        {
            var typeCreateCodeObjectCreateExpression = new CodeObjectCreateExpression();
            typeCreateCodeObjectCreateExpression.CreateType = new CodeTypeReference(typeof(QueryEscapeProviderFactory));

            var member = new CodeMemberField();
            member.Type = new CodeTypeReference(typeof (IQueryEscapeProviderFactory));
            member.Name = fieldName;
            member.InitExpression = typeCreateCodeObjectCreateExpression;
            member.Attributes = MemberAttributes.Static | MemberAttributes.Private;

            return member;
        }

        /// <summary>
        /// Builds IQueryEscapeProvider escapeProvider =
        /// queryEscapeProviderFactory.Create(Connection);. It must come before the parameter
        /// blocks, which read its ParameterEscape.
        /// </summary>
        private static CodeVariableDeclarationStatement GetEscapeProvider(string queryEscapeProviderFactoryName, string escapeProviderName)
        {
            var codeVariableReferenceExpression = new CodeVariableReferenceExpression(queryEscapeProviderFactoryName);
            var codeArgumentReferenceExpression = new CodeArgumentReferenceExpression("Connection");
            var queryCreateCodeExpression = new CodeMethodInvokeExpression(codeVariableReferenceExpression, "Create",
                                                                           codeArgumentReferenceExpression);

            return new CodeVariableDeclarationStatement(typeof(IQueryEscapeProvider),
                                                        escapeProviderName,
                                                        queryCreateCodeExpression);
        }

        /// <summary>
        /// Family renders as protected, so the method is emitted as protected override ICommand
        /// CreateCommand(). The generated class compiles only if its base declares an overridable
        /// CreateCommand with that signature.
        /// </summary>
        private static CodeMemberMethod GetCreateCommandMethod()
        {
            var createCommandMethod = new CodeMemberMethod();
            createCommandMethod.Name = "CreateCommand";
            createCommandMethod.ReturnType = new CodeTypeReference(typeof(ICommand));
            createCommandMethod.Attributes = MemberAttributes.Override | MemberAttributes.Family;

            return createCommandMethod;
        }

        /// <summary>
        /// Builds if (Connection == null) throw new NullReferenceException("Connection is not
        /// set");. Connection is emitted as a bare identifier.
        /// </summary>
        private static CodeConditionStatement GetConnectionConditionStatement()
        {
            var connectionExpr = "Connection";
            var message = "Connection is not set";

            var createNullException = new CodeObjectCreateExpression();
            createNullException.CreateType = new CodeTypeReference(typeof (NullReferenceException));
            createNullException.Parameters.Add(new CodePrimitiveExpression(message));

            var condition = new CodeBinaryOperatorExpression();
            condition.Left = new CodeTypeReferenceExpression(connectionExpr);
            condition.Operator = CodeBinaryOperatorType.IdentityEquality;
            condition.Right = new CodePrimitiveExpression(null);

            var throws = new CodeThrowExceptionStatement();
            throws.ToThrow = createNullException;

            var trueCodeStatement = new CodeConditionStatement();
            trueCodeStatement.Condition = condition;
            trueCodeStatement.TrueStatements.Add(throws);

            return trueCodeStatement;
        }

        /// <summary>
        /// Builds a public (IConnection connection, ITransaction transaction) constructor that
        /// passes commandText, connection and transaction to the base, in that order.
        /// </summary>
        private static CodeConstructor GetConnectionTransactionConstructor(string commandTextName, string connectionName, string transactionName)
        {
            var connectionTransactionConstructor = new CodeConstructor();
            connectionTransactionConstructor.Attributes = MemberAttributes.Public;

            var connectionType = typeof (IConnection);
            connectionTransactionConstructor.Parameters.Add(new CodeParameterDeclarationExpression(connectionType, connectionName));

            var transactionType = typeof (ITransaction);
            connectionTransactionConstructor.Parameters.Add(new CodeParameterDeclarationExpression(transactionType, transactionName));

            connectionTransactionConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(commandTextName));
            connectionTransactionConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(connectionName));
            connectionTransactionConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(transactionName));

            return connectionTransactionConstructor;
        }

        /// <summary>
        /// Builds a public parameterless constructor that passes only the commandText constant to
        /// the base.
        /// </summary>
        private static CodeConstructor GetDefaultConstructor(string commandTextName)
        {
            var defaultConstructor = new CodeConstructor();
            defaultConstructor.Attributes = MemberAttributes.Public;

            defaultConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(commandTextName));

            return defaultConstructor;
        }

        /// <summary>
        /// Builds a public (IConnection connection) constructor that passes commandText and
        /// connection to the base.
        /// </summary>
        private static CodeConstructor GetConnectionConstructor(string commandTextName, string connectionName)
        {
            var connectionConstructor = new CodeConstructor();
            connectionConstructor.Attributes = MemberAttributes.Public;

            var connectionType = typeof(IConnection);
            connectionConstructor.Parameters.Add(new CodeParameterDeclarationExpression(connectionType, connectionName));

            connectionConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(commandTextName));
            connectionConstructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression(connectionName));

            return connectionConstructor;
        }
    }
}
