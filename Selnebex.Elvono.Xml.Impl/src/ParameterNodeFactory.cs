/*
 * Builds parameter nodes for a Document in two ways: from database parameter metadata into a new
 * "Parameter" element, or by wrapping an existing XML element. Passing any IDocument that is not a
 * Document makes either path throw.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ParameterNodeFactory : IParameterNodeFactory
    {
        #region INodeFactory<IParameterNode,IParameter> Members

        public IParameterNode Create(IDocument elvonoDocument, IParameter parameter)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                // The element is created detached; the node is placed in the XML only when a
                // caller adds it to a collection.
                XmlNode xmlNode = document.XmlDocument.CreateElement("Parameter");
                
                IParameterNode parameterNode = new ParameterNode(document, xmlNode);
                
                // Id keeps any '@', so "@OrderId" gives Id "@orderid", while SetDatabaseData later
                // stores ParameterName as "OrderId". The stored procedure factory compares
                // database names against this Id.
                parameterNode.Id = parameter.ParameterName.ToLower();
                parameterNode.GenerateName = parameter.ParameterName;
                parameterNode.GenerateAccess = 0x6000;

                parameterNode.SetDatabaseData(parameter);

                return parameterNode;
            }

            throw new Exception("Cannot create new ParameterNode");
        }

        public IParameterNode Create(IDocument elvonoDocument, XmlNode xmlNode)
        {
            var document = elvonoDocument as Document;
            if (document != null) return new ParameterNode(document, xmlNode);

            throw new Exception("Cannot create new ColumnNode");
        }

        #endregion
    }
}
