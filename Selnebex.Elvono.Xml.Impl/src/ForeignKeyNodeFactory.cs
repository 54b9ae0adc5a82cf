/*
 * Creates foreign-key node wrappers, either over a new ForeignKey element filled from database
 * data or over an element that already exists. Both paths work only with the concrete Document,
 * because the wrapper needs its XmlDocument.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ForeignKeyNodeFactory : IForeignKeyNodeFactory
    {
        #region IForeignKeyNodeFactory Members

        /// <summary>
        /// Id is the lowercased column name and GenerateName the name unchanged, so "CustomerId"
        /// gives Id "customerid". The new element is created but not attached to any parent here.
        /// </summary>
        public IForeignKeyNode Create(IDocument elvonoDocument, IForeignKey foreignKey)
        {
            if (elvonoDocument is Document)
            {
                Document document = (Document)elvonoDocument;
                XmlNode xmlNode = document.XmlDocument.CreateElement("ForeignKey");
                IForeignKeyNode foreignKeyNode = new ForeignKeyNode(document, xmlNode);
                foreignKeyNode.Id = foreignKey.ForeignKeyColumnName.ToLower();
                foreignKeyNode.GenerateName = foreignKey.ForeignKeyColumnName;
                foreignKeyNode.GenerateAccess = Node.AccessType.Protected;
                foreignKeyNode.SetDatabaseData(foreignKey);
                return foreignKeyNode;
            }
            throw new Exception("Cannot create new PrimaryKeyNode");
        }

        public IForeignKeyNode Create(IDocument elvonoDocument, XmlNode xmlNode)
        {
            if (elvonoDocument is Document)
            {
                return new ForeignKeyNode((Document)elvonoDocument, xmlNode);
            }
            throw new Exception("Cannot create new ColumnNode");
        }

        #endregion
    }
}
