/*
 * Builds primary key nodes for a Document in two ways: from primary key metadata into a new
 * detached "PrimaryKey" element, or by wrapping an existing element. Both need the concrete
 * Document type and throw for any other.
 */
using System;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class PrimaryKeyNodeFactory : IPrimaryKeyNodeFactory
    {
        #region INodeFactory<IPrimaryKeyNode,IPrimaryKey> Members

        public IPrimaryKeyNode Create(IDocument elvonoDocument, IPrimaryKey primaryKey)
        {
            var document = elvonoDocument as Document;
            if (document != null)
            {
                XmlNode xmlNode = document.XmlDocument.CreateElement("PrimaryKey");
                IPrimaryKeyNode primaryKeyNode = new PrimaryKeyNode(document, xmlNode);

                // Id and GenerateName come from the key's column name. A key on column "OrderId"
                // gets Id "orderid", the value PrimaryKeyNodeCollection.Contains searches for.
                primaryKeyNode.Id = primaryKey.ColumnName.ToLower();
                primaryKeyNode.GenerateName = primaryKey.ColumnName;
                primaryKeyNode.GenerateAccess = 0x6000;
                primaryKeyNode.SetDatabaseData(primaryKey);

                return primaryKeyNode;
            }

            throw new Exception("Cannot create new PrimaryKeyNode");
        }

        public IPrimaryKeyNode Create(IDocument elvonoDocument, XmlNode xmlNode)
        {
            var document = elvonoDocument as Document;
            if (document != null) return new PrimaryKeyNode(document, xmlNode);

            throw new Exception("Cannot create new ColumnNode");
        }

        #endregion
    }
}
