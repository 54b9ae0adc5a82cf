using System;
using System.IO;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class Document : IDocument
    {
        internal const string CONNECTION_KEY = "ConnectionKey";

        private readonly AttributeService attributeService = new AttributeService();

        /// <summary>
        /// The filter value to use when filtering an xml file for entries
        /// </summary>
        private const string ENTRY = "entry";

        /// <summary>
        /// The relative path from the app.data folder where the ConnectionSettings.xml file is stored
        /// </summary>
        private const string CONNECTION_SETTINGS_PATH = @"Selnebex\Elvono\Settings\ConnectionSettings.xml";

        #region Class variables

        private XmlNode _connectionSettings;
        private readonly IStoredProcedureNodeFactory _storedProcedureNodeFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        private readonly IViewNodeFactory _viewNodeFactory;
        private readonly XmlDocument _xmlDocument;

        private INodeCollection<IStoredProcedureNode> _storedProcedures;
        private INodeCollection<ITableNode> _tables;
        private string _uneditedContent;
        private INodeCollection<IViewNode> _views;
        #endregion

        #region Constructor

        public Document(string path, ITableNodeFactory tableNodeFactory,
            IStoredProcedureNodeFactory storedProcedureNodeFactory, IViewNodeFactory viewNodeFactory)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException(string.Format("File does not exist: {0}", path), path);
            _tableNodeFactory = tableNodeFactory;
            _storedProcedureNodeFactory = storedProcedureNodeFactory;
            _viewNodeFactory = viewNodeFactory;
            _xmlDocument = new XmlDocument();
            XmlDocument.Load(path);
            UneditedContent = XmlDocument.InnerXml;
        }

        public Document(XmlDocument xmlDocument, ITableNodeFactory tableNodeFactory,
            IStoredProcedureNodeFactory storedProcedureNodeFactory, IViewNodeFactory viewNodeFactory)
        {
            _xmlDocument = xmlDocument;
            _tableNodeFactory = tableNodeFactory;
            _storedProcedureNodeFactory = storedProcedureNodeFactory;
            _viewNodeFactory = viewNodeFactory;
            UneditedContent = XmlDocument.InnerXml;
        }

        #endregion

        #region Interface methods

        public AttributeService AttributeService
        {
            get { return attributeService; }
        }

        /// <summary>
        /// Returns the entry of the used connectionSettings
        /// </summary>
        private XmlNode ConnectionSettings
        {
            get
            {
                if (_connectionSettings == null)
                    _connectionSettings = GetConnectionSettings(ConnectionKey);
                if (_connectionSettings == null)
                    throw new InvalidOperationException(string.Format("The connection key '{0}' is not in the connection settings", ConnectionKey));
                return _connectionSettings;
            }
        }

        public string ConnectionKey
        {
            get { return GetOrCreateAttribute(CONNECTION_KEY).Value; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("ConnectionKey is null or empty");
                GetOrCreateAttribute(CONNECTION_KEY).Value = value;
                _connectionSettings = null;
            }
        }

        internal XmlDocument XmlDocument
        {
            get { return _xmlDocument; }
        }

        private ITableNodeFactory TableNodeFactory
        {
            get { return _tableNodeFactory; }
        }

        private IStoredProcedureNodeFactory StoredProcedureNodeFactory
        {
            get { return _storedProcedureNodeFactory; }
        }

        private IViewNodeFactory ViewNodeFactory
        {
            get { return _viewNodeFactory; }
        }

        private string UneditedContent
        {
            get { return _uneditedContent; }
            set { _uneditedContent = value; }
        }

        /// <summary>
        /// Gets the connectionString
        /// </summary>
        public string ConnectionString
        {
            get { return ConnectionSettings.Attributes["connectionString"].Value; }
        }

        /// <summary>
        /// Gets the type of engine used
        /// </summary>
        public string Type
        {
            get { return ConnectionSettings.Attributes["type"].Value; }
        }

        /// <summary>
        /// Determines if Tables should be ignored or not
        /// </summary>
        public bool IgnoreTables
        {
            get
            {
                bool value;
                if (!Boolean.TryParse(XmlDocument.DocumentElement.GetAttribute("IgnoreTables"), out value))
                    return false;
                return value;
            }
            set { GetOrCreateAttribute("IgnoreTables").Value = value.ToString(); }
        }

        /// <summary>
        /// Determines if StoredProcedures should be ignored or not
        /// </summary>
        public bool IgnoreStoredProcedures
        {
            get
            {
                bool value;
                if (!Boolean.TryParse(XmlDocument.DocumentElement.GetAttribute("IgnoreStoredProcedures"), out value))
                    return false;
                return value;
            }
            set { GetOrCreateAttribute("IgnoreStoredProcedures").Value = value.ToString(); }
        }

        /// <summary>
        /// Determines if Views should be ignored or not
        /// </summary>
        public bool IgnoreViews
        {
            get
            {
                bool value;
                if (!Boolean.TryParse(XmlDocument.DocumentElement.GetAttribute("IgnoreViews"), out value))
                    return false;
                return value;
            }
            set { GetOrCreateAttribute("IgnoreViews").Value = value.ToString(); }
        }

        /// <summary>
        /// Determines whether the connection key is empty or still the unreplaced placeholder
        /// </summary>
        public bool IsConnectionKeyEmpty()
        {
            return String.Empty.Equals(ConnectionKey) || "$ConnectionKey$".Equals(ConnectionKey);
        }

        /// <summary>
        ///   Returns a list of tables
        /// </summary>
        public INodeCollection<ITableNode> Tables
        {
            get
            {
                if (_tables == null)
                    _tables = new TableNodeCollection(this, TableNodeFactory);
                return _tables;
            }
        }

        /// <summary>
        /// Returns a list of StoredProcedures
        /// </summary>
        public INodeCollection<IStoredProcedureNode> StoredProcedures
        {
            get
            {
                if (_storedProcedures == null)
                    _storedProcedures = new StoredProcedureNodeCollection(this, StoredProcedureNodeFactory);
                return _storedProcedures;
            }
        }

        /// <summary>
        /// Returns a list of Views
        /// </summary>
        public INodeCollection<IViewNode> Views
        {
            get
            {
                if (_views == null)
                    _views = new ViewNodeCollection(this, ViewNodeFactory);
                return _views;
            }
        }

        /// <summary>
        /// Saves a file
        /// </summary>
        public void Save(string filename)
        {
            XmlDocument.Save(filename);
            UneditedContent = XmlDocument.InnerXml;
        }

        /// <summary>
        /// Creates a new table, using a ITable
        /// </summary>
        public ITableNode CreateOrUpdateTable(ITable table)
        {
            return TableNodeFactory.Create(this, table);
        }

        /// <summary>
        /// Creates a new stored procedure, using a IStoredProcedure
        /// </summary>
        public IStoredProcedureNode CreateOrUpdateStoredProcedure(IStoredProcedure storedProcedure)
        {
            return StoredProcedureNodeFactory.Create(this, storedProcedure);
        }

        public IViewNode CreateOrUpdateView(IView view)
        {
            return ViewNodeFactory.Create(this, view);
        }

        public void Reset()
        {
            _tables = null;
            _storedProcedures = null;
            _views = null;
        }

        /// <summary>
        /// Determines whether the edited version or the original is the saved.
        /// </summary>
        public bool HasChanged
        {
            get { return !UneditedContent.Equals(XmlDocument.InnerXml); }
        }
        #endregion

        #region Private methods

        private XmlAttribute GetOrCreateAttribute(string attributeName)
        {
            return attributeService.GetOrCreateAttribute(XmlDocument, XmlDocument.DocumentElement, attributeName);
        }

        private static XmlNode GetConnectionSettings(string connectionKey)
        {
            //Fetches the data from the common application data folder
            string commonAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string settingsPath = Path.Combine(commonAppFolder, CONNECTION_SETTINGS_PATH);

            //Verifies that the file exists
            if (!File.Exists(settingsPath))
                throw new FileNotFoundException(settingsPath);
            //...and opens it
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(settingsPath);

            //Verifies that the document has a root element.
            if (xmlDoc.DocumentElement == null) return null;

            //A query, to find the entry whose attribute id = connectionKey
            XmlNodeList nodeList = xmlDoc.DocumentElement.GetElementsByTagName(ENTRY);
            foreach (XmlNode node in nodeList)
            {
                XmlAttribute idAttribute = node.Attributes["id"];
                if (idAttribute != null && idAttribute.Value.Equals(connectionKey))
                    return node;
            }

            return null;
        }

        #endregion
    }
}
