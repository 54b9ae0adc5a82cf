/*
 * Represents a database view as one XML element. The element holds the view's name, schema,
 * description, Id, generation name and Generate flag as attributes, and the view's column nodes
 * are stored beneath it. Setters write the attribute and then raise a change notification named
 * after the property.
 */
using System;
using System.Xml;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ViewNode : NodeBase, IViewNode
    {
        private readonly IColumnNodeFactory _columnNodeFactory;
        /// <summary>
        /// Created on first use by Columns and kept for the node's lifetime.
        /// </summary>
        private INodeCollection<IColumnNode> _columns;

        internal ViewNode(Document document, XmlNode node, IColumnNodeFactory columnNodeFactory) : base(
            document, node)
        {
            _columnNodeFactory = columnNodeFactory;
        }

        public IColumnNodeFactory ColumnNodeFactory
        {
            get { return _columnNodeFactory; }
        }

        #region IViewNode Members

        public string Description
        {
            get { return GetOrCreateAttribute("Description").Value; }
            set
            {
                GetOrCreateAttribute("Description").Value = value;
                
                NotifyPropertyChanged("Description");
            }
        }

        public override string Id
        {
            get
            {
                string id = GetOrCreateAttribute("Id").Value;
                
                // An empty Id is replaced by the lower-cased ViewName and saved, so "OrderSummary"
                // gives "ordersummary".
                if (string.IsNullOrEmpty(id))
                {
                    id = ViewName.ToLower();
                    Id = id;
                }

                return id;
            }
            set
            {
                GetOrCreateAttribute("Id").Value = value;
                
                NotifyPropertyChanged("Id");
            }
        }

        public bool Generate
        {
            get
            {
                bool temp;
                // A missing or unparsable value reads as true, because TryParse fails and the
                // negation yields true. A stored "False", in any case, parses to false and reads
                // as false.
                return !bool.TryParse(GetOrCreateAttribute("Generate").Value, out temp) || temp;
            }
            set
            {
                GetOrCreateAttribute("Generate").Value = value.ToString();
                
                NotifyPropertyChanged("Generate");
            }
        }

        public string ViewName
        {
            get { return GetOrCreateAttribute("ViewName").Value; }
            set
            {
                GetOrCreateAttribute("ViewName").Value = value;
                
                NotifyPropertyChanged("ViewName");
            }
        }

        public string ViewSchema
        {
            get { return GetOrCreateAttribute("ViewSchema").Value; }
            set
            {
                GetOrCreateAttribute("ViewSchema").Value = value;
                
                NotifyPropertyChanged("ViewSchema");
            }
        }

        public INodeCollection<IColumnNode> Columns
        {
            get
            {
                if (_columns == null)
                {
                    // Passing this view as the parent places its columns in a "Columns" element
                    // under the view's own element, created when first needed.
                    _columns = new ColumnNodeCollection(Document, ColumnNodeFactory, this);
                }

                return _columns;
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

        #endregion
    }
}
