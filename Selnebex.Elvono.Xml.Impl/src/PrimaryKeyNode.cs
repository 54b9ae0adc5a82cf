/*
 * Wraps one primary-key element, storing Id, GenerateName, TableName and ColumnName as plain
 * attribute strings. Each setter raises a change notification carrying its property name.
 */
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class PrimaryKeyNode : NodeBase, IPrimaryKeyNode
    {

        public PrimaryKeyNode(Document document, XmlNode xmlNode)
            : base(document, xmlNode)
        {
        }
        /// <summary>
        /// Has no fallback, unlike ColumnNode: the stored text is returned as it is, even when
        /// empty.
        /// </summary>
        public override string Id
        {
            get { return GetOrCreateAttribute("Id").Value; }
            set
            {
                GetOrCreateAttribute("Id").Value = value;
                NotifyPropertyChanged("Id");
            }
        }
        public override string GenerateName
        {
            get { return GetOrCreateAttribute("GenerateName").Value; }
            set
            {
                GetOrCreateAttribute("GenerateName").Value = value;
                NotifyPropertyChanged("GenerateName");
            }
        }
        public string TableName
        {
            get { return GetOrCreateAttribute("TableName").Value; }
            set
            {
                GetOrCreateAttribute("TableName").Value = value;
                NotifyPropertyChanged("TableName");
            }
        }

        public string ColumnName
        {
            get { return GetOrCreateAttribute("ColumnName").Value; }
            set
            {
                GetOrCreateAttribute("ColumnName").Value = value;
                NotifyPropertyChanged("ColumnName");
            }
        }

        /// <summary>
        /// Copies only the column and table names from the database object. Id and GenerateName
        /// stay as they were, for the caller to set.
        /// </summary>
        public void SetDatabaseData(IPrimaryKey primaryKey)
        {
            ColumnName = primaryKey.ColumnName;
            TableName = primaryKey.TableName;
        }
    }
}
