/*
 * Exposes a foreign key's column and table names, plus its Id and GenerateName, as attributes of
 * the wrapped XML element. Each getter reads the attribute of the same name through
 * GetOrCreateAttribute. Each setter writes that attribute and then raises a property-changed
 * notification carrying the same name. SetDatabaseData copies the four key names from database
 * metadata by going through those setters.
 */
using System.Xml;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ForeignKeyNode : NodeBase, IForeignKeyNode
    {
        public ForeignKeyNode(Document document, XmlNode xmlNode) : base(document, xmlNode)
        {
        }        

        #region IForeignKeyData Members

        public string ForeignKeyColumnName
        {
            get { return GetOrCreateAttribute("ForeignKeyColumnName").Value; }
            set
            {
                // The value is written before the notification, so listeners that read the
                // property see the new value.
                GetOrCreateAttribute("ForeignKeyColumnName").Value = value;
               NotifyPropertyChanged("ForeignKeyColumnName");
            }
        }

        public string ForeignKeyTableName
        {
            get { return GetOrCreateAttribute("ForeignKeyTableName").Value; }
            set
            {
                GetOrCreateAttribute("ForeignKeyTableName").Value = value;
               NotifyPropertyChanged("ForeignKeyTableName");
            }
        }

        public string PrimaryKeyColumnName
        {
            get { return GetOrCreateAttribute("PrimaryKeyColumnName").Value; }
            set { GetOrCreateAttribute("PrimaryKeyColumnName").Value = value;
            NotifyPropertyChanged("PrimaryKeyColumnName");
            }
        }

        public string PrimaryKeyTableName
        {
            get { return GetOrCreateAttribute("PrimaryKeyTableName").Value; }
            set { GetOrCreateAttribute("PrimaryKeyTableName").Value = value;
            NotifyPropertyChanged("PrimaryKeyTableName");
            }
        }

        /// <summary>
        /// Assigns through the properties, so one call raises four separate change notifications,
        /// one per name.
        /// </summary>
        public void SetDatabaseData(Data.IForeignKey foreignKey)
        {
            ForeignKeyColumnName = foreignKey.ForeignKeyColumnName;
            ForeignKeyTableName = foreignKey.ForeignKeyTableName;
            PrimaryKeyColumnName = foreignKey.PrimaryKeyColumnName;
            PrimaryKeyTableName = foreignKey.PrimaryKeyTableName;
        }

        public override string Id
        {
            // Unlike the parameter and view nodes, an empty Id here has no fallback and stays
            // whatever was stored.
            get { return GetOrCreateAttribute("Id").Value; }
            set { GetOrCreateAttribute("Id").Value = value;
            NotifyPropertyChanged("Id");
            }
        }

        public override string GenerateName
        {
            get { return GetOrCreateAttribute("GenerateName").Value; }
            set { GetOrCreateAttribute("GenerateName").Value = value;
            NotifyPropertyChanged("GenerateName");
            }
        }

        #endregion
    }
}
