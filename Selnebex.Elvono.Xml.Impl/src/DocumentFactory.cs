/*
 * Builds Document objects from XML files and holds the table, stored procedure and view node
 * factories that each document uses to create its nodes. Create loads the file, rejects it unless
 * the root element carries the ConnectionKey attribute, and hands the loaded XmlDocument to
 * Document. Document then keeps the loaded text as its baseline for change detection.
 */
using System;
using System.Xml;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class DocumentFactory : IDocumentFactory
    {
        private readonly IAttributeService _attributeService;
        private readonly IStoredProcedureNodeFactory _storedProcedureNodeFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        private readonly IViewNodeFactory _viewNodeFactory;

        #region IDocumentFactory Members
        public IAttributeService AttributeService
        {
            get { return _attributeService; }
        }

        public IViewNodeFactory ViewNodeFactory
        {
            get { return _viewNodeFactory; }
        }

        public IStoredProcedureNodeFactory StoredProcedureNodeFactory
        {
            get { return _storedProcedureNodeFactory; }
        }

        public ITableNodeFactory TableNodeFactory
        {
            get { return _tableNodeFactory; }
        }
        
        /// <summary>
        /// Throws when any of the three node factories is null. The attribute service is stored as
        /// given and is used by Create.
        /// </summary>
        private DocumentFactory(ITableNodeFactory tableNodeFactory, IStoredProcedureNodeFactory storedProcedureNodeFactory, IViewNodeFactory viewNodeFactory, IAttributeService attributeService)
        {
            if(tableNodeFactory == null)
                throw new ArgumentNullException("tableNodeFactory");
            if(storedProcedureNodeFactory == null)
                throw new ArgumentNullException("storedProcedureNodeFactory");
            if(viewNodeFactory == null)
                throw new ArgumentNullException("viewNodeFactory");

             _tableNodeFactory=tableNodeFactory;
             _storedProcedureNodeFactory =storedProcedureNodeFactory;
            _viewNodeFactory = viewNodeFactory;
            _attributeService = attributeService;
        }

        /// <summary>
        /// XmlDocument.Load throws for a missing file or malformed XML before the attribute check
        /// is reached.
        /// </summary>
        public IDocument Create(string filePath)
        {
            var doc = new XmlDocument();
            doc.Load(filePath);
            XmlElement root = doc.DocumentElement;
            // A root without ConnectionKey is rejected with an XmlException naming the root
            // element.
            if (!AttributeService.HasAttribute(root, Document.CONNECTION_KEY))
                throw new XmlException(string.Format("Attribute '{0}' in Element '{1}' does not exist", Document.CONNECTION_KEY, root.Name));
            // Only the node factories are passed on; Document creates its own AttributeService
            // instead of using the one held here.
            return new Document(doc,TableNodeFactory,StoredProcedureNodeFactory,ViewNodeFactory);
        }
        #endregion
    }
}
