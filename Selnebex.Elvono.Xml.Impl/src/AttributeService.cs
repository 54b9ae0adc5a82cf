/*
 * Wraps System.Xml attribute access on an XmlElement. It offers presence checks, lookup, creation,
 * and a get-or-create that returns the existing attribute or appends a new empty one.
 */
using System.Xml;

namespace Selnebex.Elvono.Xml.Impl
{
    internal class AttributeService : IAttributeService
    {
        #region IAttributeService Members

        public bool HasAttribute(XmlElement element, string attributeName)
        {
            return element.HasAttribute(attributeName);
        }

        public XmlAttribute GetAttribute(XmlElement element, string attributeName)
        {
            // The XmlAttributeCollection indexer returns null when the element has no attribute of
            // that name.
            return element.Attributes[attributeName];
        }

        public XmlAttribute CreateAttribute(XmlDocument document, XmlElement element, string attributeName)
        {
            XmlAttribute attribute = document.CreateAttribute(attributeName);
            // Append attaches the attribute to the element. The attribute must come from the
            // element's own document, so callers pass the element's owner here.
            element.Attributes.Append(attribute);
            return attribute;
        }

        public XmlAttribute GetOrCreateAttribute(XmlDocument document, XmlElement element, string attributeName)
        {
            // The presence check comes first so an existing attribute and its value are returned
            // rather than replaced.
            if (!HasAttribute(element, attributeName)) return CreateAttribute(document, element, attributeName);

            return GetAttribute(element, attributeName);
        }

        #endregion
    }
}
