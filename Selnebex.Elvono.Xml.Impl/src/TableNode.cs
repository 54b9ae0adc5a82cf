/*
 * Wraps one table element, keeping the table name, schema, description and generation settings as
 * attributes. Columns, primary keys and foreign keys are exposed as child collections. Each
 * collection is created on first access from the matching factory passed to the constructor, with
 * this node as its parent, and is then cached for the node's lifetime. The Id getter falls back to
 * the table name, so TableName should be set before Id is first read.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class TableNode : NodeBase, ITableNode
    {
        /// <summary>
        /// The fields are hidden from debugger variable windows, while the public properties that
        /// return the same values stay visible.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IPrimaryKeyNodeFactory _primaryKeyNodeFactory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IForeignKeyNodeFactory _foreignKeyNodeFactory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IColumnNodeFactory _columnNodeFactory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private INodeCollection<IColumnNode> _columns;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private INodeCollection<IPrimaryKeyNode> _primaryKeys;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private INodeCollection<IForeignKeyNode> _foreignKeys;

        /// <summary>
        /// Stores the three child-node factories used later by the lazily built collections;
        /// nothing is read from the element here.
        /// </summary>
        internal TableNode(Document document, XmlNode node, 
            IPrimaryKeyNodeFactory primaryKeyNodeFactory, 
            IForeignKeyNodeFactory foreignKeyNodeFactory, 
            IColumnNodeFactory columnNodeFactory) 
            : base(document, node)
        {
            _primaryKeyNodeFactory = primaryKeyNodeFactory;
            _foreignKeyNodeFactory = foreignKeyNodeFactory;
            _columnNodeFactory = columnNodeFactory;
        }
        public string Description
        {
            get { return GetOrCreateAttribute("Description").Value; }
            set
            {
                GetOrCreateAttribute("Description").Value = value;
                NotifyPropertyChanged("Description");
            }
        }

        public IPrimaryKeyNodeFactory PrimaryKeyNodeFactory
        {
            get { return _primaryKeyNodeFactory; }
        }

        public IForeignKeyNodeFactory ForeignKeyNodeFactory
        {
            get { return _foreignKeyNodeFactory; }
        }

        public IColumnNodeFactory ColumnNodeFactory
        {
            get { return _columnNodeFactory; }
        }

        /// <summary>
        /// When the Id attribute is empty, the lowercased table name is stored through the setter,
        /// which notifies; for example, "OrderLines" gives "orderlines".
        /// </summary>
        public override string Id
        {
            get
            {
                string value = GetOrCreateAttribute("Id").Value;
                if (string.IsNullOrEmpty(value))
                {
                    value = TableName.ToLower();
                    // Once stored, the Id no longer follows TableName, so renaming the table later
                    // leaves the old Id in place.
                    Id = value;
                }
                return value;
            }
            set
            {
                GetOrCreateAttribute("Id").Value = value;
                NotifyPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Empty or unparsable text reads as true, so a table is generated unless its attribute
        /// says "False".
        /// </summary>
        public bool Generate
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("Generate").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("Generate").Value = value.ToString();
                NotifyPropertyChanged("Generate");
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

        public string TableSchema
        {
            get { return GetOrCreateAttribute("TableSchema").Value; }
            set
            {
                GetOrCreateAttribute("TableSchema").Value = value;
                NotifyPropertyChanged("TableSchema");
            }
        }

        /// <summary>
        /// Built on first access with this node as parent, then reused; the primary and foreign key
        /// collections below follow the same pattern.
        /// </summary>
        public INodeCollection<IColumnNode> Columns
        {
            get
            {
                if (_columns == null)
                    _columns = new ColumnNodeCollection(Document, ColumnNodeFactory, this);
                return _columns;
            }
        }

        public INodeCollection<IPrimaryKeyNode> PrimaryKeys
        {
            get
            {
                if (_primaryKeys == null)
                    _primaryKeys = new PrimaryKeyNodeCollection(Document, PrimaryKeyNodeFactory, this);
                return _primaryKeys;
            }
        }

        public INodeCollection<IForeignKeyNode> ForeignKeys
        {
            get
            {
                if (_foreignKeys == null)
                    _foreignKeys = new ForeignKeyNodeCollection(Document, ForeignKeyNodeFactory, this);
                return _foreignKeys;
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
    }
}
