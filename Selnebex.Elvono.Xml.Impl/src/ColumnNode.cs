/*
 * Maps one XML element describing a database column onto typed properties, each stored as a string
 * attribute of that element. Getters parse the attribute text and fall back to a default when it
 * does not parse: -1 for numbers and true for flags. Setters write the text and raise a change
 * notification that carries the property's name. SetDatabaseData copies a whole column description
 * in one pass through those setters. It leaves Id and the generation settings (Generate,
 * GenerateName, GenerateType) as they were. Types are stored as their full names with the nullable
 * arity marker removed, and that marker is dealt with again when the type is read back.
 */
using System;
using System.ComponentModel;
using System.Xml;
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml.Impl
{
    /// <summary>
    /// Holds no fields of its own, so all state lives in the element's attributes, and two
    /// ColumnNode objects over the same element always see the same values.
    /// </summary>
    internal class ColumnNode : NodeBase, IColumnNode
    {
        /// <summary>
        /// When the Id attribute is empty, the lowercased column name is used and written back, so
        /// later reads return the stored value; for example, ColumnName "OrderDate" gives Id
        /// "orderdate".
        /// </summary>
        public override string Id
        {
            get
            {
                var value = GetOrCreateAttribute("Id").Value;
                if (string.IsNullOrEmpty(value))
                {
                    // If ColumnName is also empty, the derived Id is empty too, and this fallback
                    // runs again on every read.
                    value = ColumnName.ToLower();
                    // Storing goes through this property's own setter, which, unlike the other
                    // setters here, raises no change notification.
                    Id = value;
                }
                return value;
            }
            set { GetOrCreateAttribute("Id").Value = value; }
        }

        internal ColumnNode(Document document, XmlNode node) : base(document, node)
        {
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
        /// Returns -1 when the attribute text is empty or not an integer, so -1 also stands for an
        /// unset ordinal; a stored "3" reads back as 3.
        /// </summary>
        public int ColumnOrdinal
        {
            get
            {
                int value;
                if (!int.TryParse(GetOrCreateAttribute("ColumnOrdinal").Value, out value))
                    return -1;
                return value;
            }
            set
            {
                GetOrCreateAttribute("ColumnOrdinal").Value = value.ToString();
                NotifyPropertyChanged("ColumnOrdinal");
            }
        }

        /// <summary>
        /// Uses the same -1 fallback as ColumnOrdinal for empty or non-numeric text.
        /// </summary>
        public int ColumnSize
        {
            get
            {
                int value;
                if (!int.TryParse(GetOrCreateAttribute("ColumnSize").Value, out value))
                    return -1;
                return value;
            }
            set
            {
                GetOrCreateAttribute("ColumnSize").Value = value.ToString();
                NotifyPropertyChanged("ColumnSize");
            }
        }

        /// <summary>
        /// Parsed as a short, so text outside the short range, such as "40000", fails to parse and
        /// reads as -1, just like missing text.
        /// </summary>
        public short NumericPrecision
        {
            get
            {
                short value;
                if (!short.TryParse(GetOrCreateAttribute("NumericPrecision").Value, out value))
                    return -1;
                return value;
            }
            set
            {
                GetOrCreateAttribute("NumericPrecision").Value = value.ToString();
                NotifyPropertyChanged("NumericPrecision");
            }
        }

        /// <summary>
        /// Same parsing and -1 fallback as NumericPrecision.
        /// </summary>
        public short NumericScale
        {
            get
            {
                short value;
                if (!short.TryParse(GetOrCreateAttribute("NumericScale").Value, out value))
                    return -1;
                return value;
            }
            set
            {
                GetOrCreateAttribute("NumericScale").Value = value.ToString();
                NotifyPropertyChanged("NumericScale");
            }
        }

        /// <summary>
        /// Unlike the numeric properties, empty or unparsable text reads as true rather than a "not
        /// set" value. bool.ToString writes "True" or "False", and bool.TryParse reads these back
        /// in any letter case.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsUnique").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsUnique").Value = value.ToString();
                NotifyPropertyChanged("IsUnique");
            }
        }

        /// <summary>
        /// Defaults to true on empty or unparsable text, the same as the other flags.
        /// </summary>
        public bool IsKey
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsKey").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsKey").Value = value.ToString();
                NotifyPropertyChanged("IsKey");
            }
        }

        public string BaseServerName
        {
            get { return GetOrCreateAttribute("BaseServerName").Value; }
            set
            {
                GetOrCreateAttribute("BaseServerName").Value = value;
                NotifyPropertyChanged("BaseServerName");
            }
        }

        public string BaseCatalogName
        {
            get { return GetOrCreateAttribute("BaseCatalogName").Value; }
            set
            {
                GetOrCreateAttribute("BaseCatalogName").Value = value;
                NotifyPropertyChanged("BaseCatalogName");
            }
        }

        public string BaseColumnName
        {
            get { return GetOrCreateAttribute("BaseColumnName").Value; }
            set
            {
                GetOrCreateAttribute("BaseColumnName").Value = value;
                NotifyPropertyChanged("BaseColumnName");
            }
        }

        public string BaseSchemaName
        {
            get { return GetOrCreateAttribute("BaseSchemaName").Value; }
            set
            {
                GetOrCreateAttribute("BaseSchemaName").Value = value;
                NotifyPropertyChanged("BaseSchemaName");
            }
        }

        public string BaseTableName
        {
            get { return GetOrCreateAttribute("BaseTableName").Value; }
            set
            {
                GetOrCreateAttribute("BaseTableName").Value = value;
                NotifyPropertyChanged("BaseTableName");
            }
        }

        /// <summary>
        /// The stored text is either a plain full type name or "System.Nullable[" + inner name +
        /// "]", which is the form the setter writes for nullable types.
        /// </summary>
        public Type DataType
        {
            get
            {
                System.String attributeValue = GetOrCreateAttribute("DataType").Value;
                // Example: "System.Nullable[System.Int32]" has length 29. Substring(16, 29 - 17)
                // skips the 16-character prefix and the closing bracket, which leaves
                // "System.Int32", and that becomes Nullable<Int32>.
                if (attributeValue.StartsWith("System.Nullable["))
                {
                    Type genericNullable = typeof (Nullable<>);
                    Type type = 
                        Type.GetType(attributeValue.Substring(16, attributeValue.Length - 17));
                    // If the inner name is not found, Type.GetType returns null, and
                    // MakeGenericType then throws instead of returning.
                    return genericNullable.MakeGenericType(type);
                }
                // Plain names that Type.GetType cannot resolve come back as null. Only the full
                // name is stored, with no assembly, so lookup succeeds for types in mscorlib or
                // the calling assembly.
                return Type.GetType(attributeValue);
            }
            set
            {
                // Type.ToString gives "System.Nullable`1[System.Int32]" for int?, and the Replace
                // turns it into "System.Nullable[System.Int32]". A null value makes this call
                // throw.
                var typeName = value.ToString();
                GetOrCreateAttribute("DataType").Value = typeName.StartsWith("System.Nullable`1") ? typeName.Replace("System.Nullable`1","System.Nullable") : typeName;
                NotifyPropertyChanged("DataType");
            }
        }

        /// <summary>
        /// Defaults to true on empty or unparsable text, so a column without this attribute is
        /// treated as nullable.
        /// </summary>
        public bool AllowDBNull
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("AllowDBNull").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("AllowDBNull").Value = value.ToString();
                NotifyPropertyChanged("AllowDBNull");
            }
        }

        /// <summary>
        /// Same integer parsing and -1 fallback as ColumnOrdinal.
        /// </summary>
        public Int32 ProviderType
        {
            get
            {
                int value;
                if (!int.TryParse(GetOrCreateAttribute("ProviderType").Value, out value))
                    return -1;
                return value;
            }
            set
            {
                GetOrCreateAttribute("ProviderType").Value = value.ToString();
                NotifyPropertyChanged("ProviderType");
            }
        }

        /// <summary>
        /// This flag and the ones after it use the same pattern: the getter returns true when the
        /// text is empty or unparsable, and the setter writes "True" or "False" and notifies.
        /// </summary>
        public bool IsAliased
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsAliased").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsAliased").Value = value.ToString();
                NotifyPropertyChanged("IsAliased");
            }
        }

        public bool IsExpression
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsExpression").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsExpression").Value = value.ToString();
                NotifyPropertyChanged("IsExpression");
            }
        }

        public bool IsIdentity
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsIdentity").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsIdentity").Value = value.ToString();
                NotifyPropertyChanged("IsIdentity");
            }
        }

        public bool IsAutoIncrement
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsAutoIncrement").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsAutoIncrement").Value = value.ToString();
                NotifyPropertyChanged("IsAutoIncrement");
            }
        }

        public bool IsRowVersion
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsRowVersion").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsRowVersion").Value = value.ToString();
                NotifyPropertyChanged("IsRowVersion");
            }
        }

        public bool IsHidden
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsHidden").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsHidden").Value = value.ToString();
                NotifyPropertyChanged("IsHidden");
            }
        }

        public bool IsLong
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsLong").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsLong").Value = value.ToString();
                NotifyPropertyChanged("IsLong");
            }
        }

        public bool IsReadOnly
        {
            get
            {
                bool value;
                if (!bool.TryParse(GetOrCreateAttribute("IsReadOnly").Value, out value))
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("IsReadOnly").Value = value.ToString();
                NotifyPropertyChanged("IsReadOnly");
            }
        }

        public string DataTypeName
        {
            get { return GetOrCreateAttribute("DataTypeName").Value; }
            set
            {
                GetOrCreateAttribute("DataTypeName").Value = value;
                NotifyPropertyChanged("DataTypeName");
            }
        }

        #region IProperty

        /// <summary>
        /// Overrides the NodeBase member as a plain attribute string with no fallback, unlike Id.
        /// </summary>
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
        /// Defaults to true, so a column is selected for generation unless its attribute says
        /// "False".
        /// </summary>
        public bool Generate
        {
            get
            {
                bool value;
                bool success = bool.TryParse(GetOrCreateAttribute("Generate").Value, out value);
                if (!success)
                    return true;
                return value;
            }
            set
            {
                GetOrCreateAttribute("Generate").Value = value.ToString();
                NotifyPropertyChanged("Generate");
            }
        }

        /// <summary>
        /// Unlike DataType, the getter does not split the name itself. Instead,
        /// "System.Nullable[System.Int32]" is turned back into "System.Nullable`1[System.Int32]",
        /// which Type.GetType resolves directly.
        /// </summary>
        public System.Type GenerateType
        {
            get
            {
                var typeName = GetOrCreateAttribute("GenerateType").Value;
                // The setter stores a nullable type without its arity marker; it is put back to look the type up.
                return Type.GetType(typeName.Replace("System.Nullable[", "System.Nullable`1["));
            }
            set
            {
                string typeName = value.ToString();
                // Writes the same marker-free nullable form that the DataType setter writes.
                GetOrCreateAttribute("GenerateType").Value = typeName.StartsWith("System.Nullable`1") ? typeName.Replace("System.Nullable`1","System.Nullable") : typeName;
                NotifyPropertyChanged("GenerateType");
            }
        }
        #endregion

        /// <summary>
        /// Every one of the 25 assignments goes through its property setter, so each raises its own
        /// change notification. Id and the generation settings are not assigned here, so any values
        /// set on them earlier survive this copy.
        /// </summary>
        public void SetDatabaseData(IColumn column)
        {
            ColumnName = column.ColumnName;
            Description = column.Description;
            ColumnOrdinal = column.ColumnOrdinal;
            ColumnSize = column.ColumnSize;
            NumericPrecision = column.NumericPrecision;
            NumericScale = column.NumericScale;
            IsUnique = column.IsUnique;
            IsKey = column.IsKey;
            BaseServerName = column.BaseServerName;
            BaseCatalogName = column.BaseCatalogName;
            BaseColumnName = column.BaseColumnName;
            BaseSchemaName = column.BaseSchemaName;
            BaseTableName = column.BaseTableName;
            // Passes through the DataType setter, so a nullable column type is stored in the
            // marker-free form. A null DataType on the source column throws here, which leaves the
            // properties after it uncopied.
            DataType = column.DataType;
            AllowDBNull = column.AllowDBNull;
            ProviderType = column.ProviderType;
            IsAliased = column.IsAliased;
            IsExpression = column.IsExpression;
            IsIdentity = column.IsIdentity;
            IsAutoIncrement = column.IsAutoIncrement;
            IsRowVersion = column.IsRowVersion;
            IsHidden = column.IsHidden;
            IsLong = column.IsLong;
            IsReadOnly = column.IsReadOnly;
            DataTypeName = column.DataTypeName;
        }
    }
}
