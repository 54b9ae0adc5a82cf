/*
 * Presents the child elements of one container element as a typed, enumerable collection of nodes.
 * The container is found by name under either a parent node or the document element, and is
 * created on first access. As a result, even read-only calls such as Count or Contains can add an
 * empty container to the XML. Lookups match on the Id attribute, lower-cased, and each XML child
 * is turned back into a node through the supplied factory.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Selnebex.Elvono.Xml.Impl
{
    internal abstract class NodeCollectionBase<TNode, TData> : IEnumerable<TNode>
    {
        private readonly Document _document;
        private readonly string _nodeCollectionName;
        private readonly INodeFactory<TNode, TData> _nodeFactory;
        private readonly string _nodeName;
        /// <summary>
        /// Null means the container sits directly under the document element.
        /// </summary>
        private readonly NodeBase _parentXmlNode;

        internal NodeCollectionBase(Document document, INodeFactory<TNode, TData> nodeFactory, string nodeName,
                                    string nodeCollectionName) : this(document, nodeFactory, nodeName, nodeCollectionName,
                                                                      null)
        {
        }

        internal NodeCollectionBase(Document document, INodeFactory<TNode, TData> nodeFactory, string nodeName,
                                    string nodeCollectionName, NodeBase parentNode)
        {
            _document = document;
            _nodeFactory = nodeFactory;
            _nodeName = nodeName;
            _nodeCollectionName = nodeCollectionName;
            _parentXmlNode = parentNode;
        }

        protected Document Document
        {
            get { return _document; }
        }

        protected INodeFactory<TNode, TData> NodeFactory
        {
            get { return _nodeFactory; }
        }

        protected string NodeName
        {
            get { return _nodeName; }
        }

        protected string NodeCollectionName
        {
            get { return _nodeCollectionName; }
        }

        /// <summary>
        /// Looked up on every access rather than cached. A missing container is appended and then
        /// returned, so this property never yields null.
        /// </summary>
        private XmlNode ParentNode
        {
            get
            {
                if (_parentXmlNode == null)
                    return Document.XmlDocument.DocumentElement.SelectSingleNode(NodeCollectionName) ??
                           Document.XmlDocument.DocumentElement.AppendChild(
                               Document.XmlDocument.CreateElement(NodeCollectionName));

                XmlNode parentElement = _parentXmlNode.XmlNode;
                return parentElement.SelectSingleNode(NodeCollectionName) ??
                       parentElement.AppendChild(Document.XmlDocument.CreateElement(NodeCollectionName));
            }
        }

        #region IEnumerable<TNode> Members

        public IEnumerator<TNode> GetEnumerator()
        {
            return CreateEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return CreateEnumerator();
        }

        #endregion

        public int Count
        {
            // Counts every child node of the container, not only the elements named NodeName.
            get { return ParentNode.ChildNodes.Count; }
        }

        public TNode this[string id]
        {
            get
            {
                // Lower-casing makes ["Customers"] and ["customers"] both search for Id
                // 'customers'. With no match the factory is handed null, so the table and
                // procedure factories test Contains before indexing.
                XmlNode xmlNode = GetNodeById(id.ToLower());
                return NodeFactory.Create(Document,
                                          xmlNode);
            }
        }

        public void Add(TNode node)
        {
            // Nodes not derived from NodeBase carry no XML element and are ignored without error.
            var xmlNode = node as NodeBase;
            if (xmlNode != null)
            {
                ParentNode.AppendChild(xmlNode.XmlNode);
            }
        }

        public void Remove(TNode node)
        {
            var xmlNode = node as NodeBase;
            if (xmlNode != null)
            {
                // XmlNode.RemoveChild throws ArgumentException when the element is not a child of
                // this container.
                ParentNode.RemoveChild(xmlNode.XmlNode);
            }
        }

        public bool Contains(string id)
        {
            XmlNode xmlNode = GetNodeById(id.ToLower());

            return xmlNode != null;
        }

        public void Clear()
        {
            // On an element, RemoveAll also drops the container's own attributes, not just its
            // children.
            ParentNode.RemoveAll();
        }

        protected XmlNode GetNodeById(string key)
        {
            // Builds an XPath such as Column[attribute::Id='orderid'], which matches only direct
            // children with the collection's element name.
            return ParentNode.SelectSingleNode(string.Format("{0}[attribute::Id='{1}']", NodeName, key.ToLower()));
        }

        private IEnumerator<TNode> CreateEnumerator()
        {
            // Copies the children into a list first, so the caller's loop walks a fixed snapshot
            // even if children are added or removed meanwhile.
            IList<TNode> list = new List<TNode>(ParentNode.ChildNodes.Count);

            foreach (XmlNode node in ParentNode.ChildNodes)
            {
                list.Add(NodeFactory.Create(Document, node));
            }

            return list.GetEnumerator();
        }
    }
}
