/*
 * Builds column nodes for a Document in two ways: from database column metadata into a new
 * "Column" element, or by wrapping an XML element that already exists. Both paths need the
 * concrete Document type and throw for any other IDocument.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ColumnNodeFactory : IColumnNodeFactory
    {
        #region INodeFactory<IColumnNode,IColumn> Members

        public IColumnNode Create(IDocument elvonoDocument, IColumn column)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                // The element is created but not inserted, so the caller adds the returned node to
                // a collection.
                XmlNode xmlNode = document.XmlDocument.CreateElement("Column");
                IColumnNode columnNode = new ColumnNode(document, xmlNode);

                // Id is the lower-cased column name, so "OrderId" becomes "orderid", which is the
                // form NodeCollectionBase lowers its lookups to.
                columnNode.Id = column.ColumnName.ToLower();
                columnNode.GenerateName = column.ColumnName;
                columnNode.GenerateType = column.DataType;
                columnNode.GenerateAccess = 0x6000;
                columnNode.SetDatabaseData(column);

                return columnNode;
            }

            throw new Exception("Cannot create new ColumnNode");
        }

        public IColumnNode Create(IDocument elvonoDocument, XmlNode xmlNode)
        {
            var document = elvonoDocument as Document;
            if (document != null) return new ColumnNode(document, xmlNode);

            throw new Exception("Cannot create new ColumnNode");
        }

        #endregion
    }
}
