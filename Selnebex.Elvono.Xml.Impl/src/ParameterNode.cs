/*
 * Stores a stored-procedure parameter as attributes of one XML element: name, direction, data
 * type, ordinal position and generation settings. Typed values are converted to and from strings.
 * Every setter writes its attribute and then raises a change notification. SetDatabaseData fills
 * the node from database metadata by reflection, pairing each public property of the metadata
 * object with a public one-argument method named "Set" plus that property's name. The Set methods
 * below exist to be found that way.
 */
using System;
using System.Data;
using System.Reflection;
using System.Xml;
using Data = Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class ParameterNode : NodeBase, IParameterNode
    {
        internal ParameterNode(Document document, XmlNode node) : base(document, node)
        {
        }

        public override string Id
        {
            get
            {
                string id = GetOrCreateAttribute("Id").Value;
                // An empty Id falls back to the lower-cased ParameterName and is written back, so
                // later reads and Id lookups see it.
                if (string.IsNullOrEmpty(id))
                {
                    id = ParameterName.ToLower();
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

        #region IParameterNode Members

        public string ParameterName
        {
            get { return GetOrCreateAttribute("ParameterName").Value; }
            set
            {
                // A single leading '@' is stripped, so "@OrderId" is stored as "OrderId".
                GetOrCreateAttribute("ParameterName").Value = (value.StartsWith("@")) ? value.Remove(0, 1) : value;
                NotifyPropertyChanged("ParameterName");
            }
        }

        public ParameterDirection Direction
        {
            get
            {
                var direction = GetOrCreateAttribute("Direction").Value;
                // Parsing ignores case, so "input" and "Input" both give ParameterDirection.Input.
                // An empty or unknown value makes Enum.Parse throw.
                return (ParameterDirection)Enum.Parse(typeof (ParameterDirection), direction, true);                
            }
            set
            {
                GetOrCreateAttribute("Direction").Value = (value).ToString();
                NotifyPropertyChanged("Direction");
            }
        }

        public Type DataType
        {
            // The type is stored as Type.ToString text, which carries no assembly name.
            // Type.GetType returns null for a name it can't resolve.
            get { return Type.GetType(GetOrCreateAttribute("DataType").Value); }
            set
            {
                GetOrCreateAttribute("DataType").Value = value.ToString();
                NotifyPropertyChanged("DataType");
            }
        }

        public int OrdinalPosition
        {
            // Int32.Parse throws on an empty or non-numeric attribute value.
            get { return Int32.Parse(GetOrCreateAttribute("OrdinalPosition").Value); }
            set
            {
                GetOrCreateAttribute("OrdinalPosition").Value = value.ToString();
                NotifyPropertyChanged("OrdinalPosition");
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

        public Type GenerateType
        {
            // Reverses the setter's rewrite: "System.Nullable[System.Int32]" becomes
            // "System.Nullable`1[System.Int32]" before Type.GetType.
            get { return Type.GetType(GetOrCreateAttribute("GenerateType").Value.Replace("System.Nullable[", "System.Nullable`1[")); }
            set
            {
                // For int?, ToString gives "System.Nullable`1[System.Int32]", which is stored as
                // "System.Nullable[System.Int32]". Other types are stored unchanged.
                string typeString = value.ToString();

                GetOrCreateAttribute("GenerateType").Value = typeString.StartsWith("System.Nullable`1")
                                                                 ? typeString.Replace("System.Nullable`1",
                                                                                      "System.Nullable")
                                                                 : typeString;
                NotifyPropertyChanged("GenerateType");
            }
        }

        public void SetParameterName(string parameterName)
        {
            ParameterName = parameterName;
        }

        public void SetDirection(ParameterDirection direction)
        {
            Direction = direction;
        }

        public void SetDataType(Type type)
        {
            DataType = type;
        }

        public void SetOrdinalPosition(int ordinalPosition)
        {
            OrdinalPosition = ordinalPosition;
        }

        public void SetDatabaseData(Data.IParameter parameter)
        {
            // Uses the metadata object's runtime type, so public properties of the concrete class
            // count too, not only those declared on Data.IParameter.
            PropertyInfo[] parameterProperties = parameter.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo property in parameterProperties)
            {
                // A property named Direction maps to SetDirection. Properties with no matching
                // public method are skipped.
                MethodInfo method = GetType().GetMethod(string.Format("Set{0}", property.Name), BindingFlags.Instance | BindingFlags.Public);
                if (method != null)
                {
                    if (method.GetParameters().Length == 1)
                    {
                        // The property value is passed as an object, so its type must fit the Set
                        // method's parameter or Invoke throws.
                        method.Invoke(this, new object[] { property.GetValue(parameter, null) });
                    }
                }
            }
        }
        #endregion
    }
}
