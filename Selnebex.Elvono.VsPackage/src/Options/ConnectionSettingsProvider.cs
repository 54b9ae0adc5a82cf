/*
 * Stores named connection settings as entry elements in one XML file under the machine-wide common
 * application data folder. All instances share a single static XmlDocument that is loaded lazily
 * on first use. If the file is missing, it is created with an empty configuration root. Add,
 * update and remove change only the in-memory document, and Save must be called to write them to
 * disk. Writes lock the shared document so concurrent edits do not interleave.
 */
namespace  Selnebex.Elvono.VsPackage.Options
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    internal class ConnectionSettingsProvider : IConnectionSettingsProvider
    {
        /// <summary>
        /// Serves both as the shared in-memory settings document and as the lock object. It stays
        /// the same instance: Document loads into it.
        /// </summary>
        private static XmlDocument _document = new XmlDocument();

        private const string ENTRY = "entry";
        private const string CONNECTION_STRING = "connectionString";
        private const string TYPE = "type";
        private const string ID = "id";
        private const string CONFIGURATION = "configuration";

        private static string GetCommonApplicationDataFolderPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        private static XmlDocument Document
        {
            get
            {
                lock (_document)
                {
                    // A document without a root element has not been loaded yet. This check makes
                    // the load run once per process.
                    if(_document.DocumentElement == null)
                    {
                        string settingsFilePath = GetConnectionSettingsPath();

                        // On first use, creates the settings folder and a file holding only an
                        // empty configuration root, so the Load below always finds valid XML.
                        if(!File.Exists(settingsFilePath))
                        {
                            string directoryPath = Path.Combine(GetCommonApplicationDataFolderPath(), "Selnebex\\Elvono\\Settings");
                            if (!Directory.Exists(directoryPath))
                            {
                                Directory.CreateDirectory(directoryPath);
                            }

                            if(_document.DocumentElement == null)
                            {
                                _document.AppendChild(_document.CreateElement(CONFIGURATION));
                                _document.Save(settingsFilePath);
                            }
                        }
                        _document.Load(settingsFilePath);
                    }
                }

                return _document;
            }
        }

        #region IConnectionSettingsProvider Members

        /// <summary>
        /// Uses string.Equals, so matching is ordinal and case-sensitive. A null key throws.
        /// </summary>
        public bool ContainsKey(string key)
        {
            foreach (XmlNode node in GetNodes())
            {
                if (key.Equals(node.Attributes[ID].Value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Skips entries with an empty id and returns the ids sorted, for example "b", "a" becomes
        /// "a", "b".
        /// </summary>
        public IEnumerable<string> Keys
        {
            get
            {
                List<string> keys = new List<string>();

                foreach (XmlNode node in GetNodes())
                {
                    XmlAttribute attribute = node.Attributes[ID];
                    if (!string.IsNullOrEmpty(attribute.Value))
                    {
                        keys.Add(attribute.Value);
                    }
                }

                keys.Sort();
                return keys;
            }
        }

        /// <summary>
        /// Returns the first entry in document order whose id matches, or null when none does.
        /// </summary>
        public IEntry GetEntryByKey(string key)
        {
            foreach (XmlNode node in GetNodes())
            {
                string id = node.Attributes[ID].Value;

                if (key.Equals(id))
                {
                    string connectionString = node.Attributes[CONNECTION_STRING].Value;
                    string type = node.Attributes[TYPE].Value;

                    return new Entry(id, connectionString, type);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false and changes nothing when the key already exists. A new entry is appended
        /// at the end of the root.
        /// </summary>
        public bool AddEntry(string key, string connectionString, string type)
        {
            lock (Document)
            {
                if (ContainsKey(key))
                {
                    return false;
                }

                XmlNode node = Document.CreateElement(ENTRY);

                XmlAttribute id = Document.CreateAttribute(ID);
                id.Value = key;
                node.Attributes.Append(id);

                XmlAttribute connection = Document.CreateAttribute(CONNECTION_STRING);
                connection.Value = connectionString;
                node.Attributes.Append(connection);

                XmlAttribute connectionType = Document.CreateAttribute(TYPE);
                connectionType.Value = type;
                node.Attributes.Append(connectionType);

                Document.DocumentElement.AppendChild(node);
            }
            return true;
        }

        /// <summary>
        /// Returns right after removing the node, so the live node list is not iterated after it
        /// has changed.
        /// </summary>
        public bool RemoveEntry(string key)
        {
            lock (Document)
            {
                foreach (XmlNode node in GetNodes())
                {
                    string id = node.Attributes[ID].Value;

                    if (key.Equals(id))
                    {
                        Document.DocumentElement.RemoveChild(node);

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The new key is written without checking for duplicates. If two entries then share an id,
        /// lookups return the first one.
        /// </summary>
        public bool UpdateEntry(string oldKey, string newKey, string connectionString, string type)
        {
            lock (Document)
            {
                foreach (XmlNode node in GetNodes())
                {
                    string id = node.Attributes[ID].Value;

                    if (oldKey.Equals(id))
                    {
                        node.Attributes[ID].Value = newKey;
                        node.Attributes[CONNECTION_STRING].Value = connectionString;
                        node.Attributes[TYPE].Value = type;

                        return true;
                    }
                }
            }
            return false;
        }

        public void Save()
        {
            lock (Document)
            {
                Document.Save(GetConnectionSettingsPath());
            }
        }

        #endregion
        
        /// <summary>
        /// The file name sits in the same folder that Document creates when the file is missing.
        /// </summary>
        private static string GetConnectionSettingsPath()
        {
            return Path.Combine(GetCommonApplicationDataFolderPath(), "Selnebex\\Elvono\\Settings\\ConnectionSettings.xml");
        }

        /// <summary>
        /// GetElementsByTagName returns a live list of entry elements at any depth under the root.
        /// </summary>
        private static XmlNodeList GetNodes()
        {
            return Document.DocumentElement.GetElementsByTagName(ENTRY);
        }
    }
}
