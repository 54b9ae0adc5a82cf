/*
 * Builds or refreshes a stored procedure node from database metadata. Create looks the procedure
 * up in the document by lower-cased name, reusing an existing node or starting a new one. It then
 * adds parameters that are new, refreshes those already present and removes those the procedure no
 * longer has. Parameter nodes come from the injected parameter factory. The same factory is passed
 * to every procedure node built here so that node can wrap its own parameter elements.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class StoredProcedureNodeFactory : IStoredProcedureNodeFactory
    {
        private readonly IParameterNodeFactory _parameterFactory;

        public StoredProcedureNodeFactory(IParameterNodeFactory parameterFactory)
        {
            if(parameterFactory == null) throw new ArgumentNullException("parameterFactory");
            _parameterFactory = parameterFactory;
        }

        private IParameterNodeFactory ParameterFactory
        {
            get { return _parameterFactory; }
        }

        #region INodeFactory<IStoredProcedureNode,IStoredProcedure> Members

        public IStoredProcedureNode Create(IDocument elvonoDocument, IStoredProcedure storedProcedure)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                string storedProcedureId = storedProcedure.Name.ToLower();

                IStoredProcedureNode storedProcedureNode;

                // Only a new node gets the default Id, GenerateName, access and Generate flag. A
                // reused node keeps the values it already has.
                if (!document.StoredProcedures.Contains(storedProcedureId))
                {
                    XmlNode storedProcedureXmlNode = document.XmlDocument.CreateElement("StoredProcedure");
                    // The new node is not appended to document.StoredProcedures in this method.
                    storedProcedureNode = new StoredProcedureNode(document, storedProcedureXmlNode, ParameterFactory);

                    storedProcedureNode.Id = storedProcedureId;
                    storedProcedureNode.GenerateName = storedProcedure.Name;
                    storedProcedureNode.GenerateAccess = GenerateElements.Access.Public;
                    storedProcedureNode.Generate = true;
                }
                else
                {
                    // The indexer lower-cases the name, so it resolves the same Id that Contains
                    // matched.
                    storedProcedureNode = document.StoredProcedures[storedProcedure.Name];
                }

                storedProcedureNode.StoredProcedureName = storedProcedure.Name;
                
                // Parameters are added or refreshed before stale ones are removed. New nodes take
                // their Ids from current parameter names, so the removal pass keeps them.
                CreateParameters(storedProcedure, storedProcedureNode);

                RemoveDeletedParameters(storedProcedure, storedProcedureNode);

                return storedProcedureNode;
            }

            throw new Exception("Cannot create new Node");
        }

        private static void RemoveDeletedParameters(IStoredProcedure procedure, IStoredProcedureNode node)
        {
            bool found;
            foreach (IParameterNode parameterNode in node.Parameters)
            {
                found = false;
                foreach (IParameter parameter in procedure.Parameters)
                {
                    // A node survives only if some current parameter's lower-cased name equals its
                    // Id. Parameter "@OrderId" keeps the node whose Id is "@orderid".
                    if (parameter.ParameterName.ToLower().Equals(parameterNode.Id))
                    {
                        found = true;
                    }
                }

                // A node whose Id matches no current parameter is deleted from the procedure's
                // XML.
                if (!found) node.Parameters.Remove(parameterNode);
            }
        }

        private void CreateParameters(IStoredProcedure storedProcedure, IStoredProcedureNode storedProcedureNode)
        {
            IParameterNode parameterNode;
            foreach (IParameter parameter in storedProcedure.Parameters)
            {
                // Contains lower-cases the name before comparing it with each parameter node's Id
                // attribute.
                if (!storedProcedureNode.Parameters.Contains(parameter.ParameterName))
                {
                    // The cast requires the concrete StoredProcedureNode to reach its Document;
                    // any other implementation makes it throw InvalidCastException.
                    parameterNode = ParameterFactory.Create(((StoredProcedureNode)storedProcedureNode).Document, parameter);
                    storedProcedureNode.Parameters.Add(parameterNode);
                }
                else
                {
                    // Existing parameters only get SetDatabaseData, so the Id and GenerateName
                    // written at creation stay as they were.
                    storedProcedureNode.Parameters[parameter.ParameterName].SetDatabaseData(parameter);
                }
            }
        }

        public IStoredProcedureNode Create(IDocument elvonoDocument, XmlNode tableNode)
        {
            var document = elvonoDocument as Document;
            if (document != null) return new StoredProcedureNode(document, tableNode, ParameterFactory);

            throw new Exception("Cannot create new StoredProcedureNode");
        }

        #endregion
    }
}
