/*
 * Wraps one stored-procedure element, keeping its name, generation flag and generated name as
 * attributes and giving access to its parameters. The parameter collection is built on first use
 * from the factory given at construction, with this node as parent, and is then reused for the
 * node's lifetime.
 */
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class StoredProcedureNode : NodeBase, IStoredProcedureNode
    {
        private INodeCollection<IParameterNode> _parameters;
        private readonly IParameterNodeFactory _parameterNodeFactory;

        internal StoredProcedureNode(Document document, XmlNode node, 
            IParameterNodeFactory parameterNodeFactory)
            : base(document, node)
        {
            _parameterNodeFactory = parameterNodeFactory;
        }

        public IParameterNodeFactory ParameterNodeFactory
        {
            get { return _parameterNodeFactory; }
        }
        /// <summary>
        /// When the Id attribute is empty, the lowercased procedure name is stored through the
        /// setter, which raises a change notification; for example, "GetOrders" gives Id
        /// "getorders".
        /// </summary>
        public override string Id
        {
            get
            {
                string value = GetOrCreateAttribute("Id").Value;
                if (string.IsNullOrEmpty(value))
                {
                    // If StoredProcedureName is also empty, the derived Id is empty, and the
                    // fallback runs again on every read.
                    value = StoredProcedureName.ToLower();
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
        /// Empty or unparsable text reads as true, so a procedure is generated unless its attribute
        /// says "False".
        /// </summary>
        public bool Generate
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("Generate").Value, out value))
                {
                    return true;
                }
                return value;
            }
            set
            {
                GetOrCreateAttribute("Generate").Value = value.ToString();
                NotifyPropertyChanged("Generate");
            }
        }

        public string StoredProcedureName
        {
            get { return GetOrCreateAttribute("StoredProcedureName").Value; }
            set
            {
                GetOrCreateAttribute("StoredProcedureName").Value = value;
                NotifyPropertyChanged("StoredProcedureName");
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

        /// <summary>
        /// Built once and then cached, so every later read returns the same collection instance.
        /// </summary>
        public INodeCollection<IParameterNode> Parameters
        {
            get
            {
                if (_parameters == null)
                    _parameters = new ParameterNodeCollection(Document, ParameterNodeFactory, this);
                return _parameters;
            }
        }
    }
}
