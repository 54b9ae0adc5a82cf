/*
 * Declares lookup and creation of named attributes on XML elements; creation takes the owning
 * XmlDocument, since that is the factory for new nodes.
 */
using System.Xml;

namespace Selnebex.Elvono.Xml
{
    public interface IAttributeService
    {
        bool HasAttribute(XmlElement element, string attributeName);

        XmlAttribute GetAttribute(XmlElement element, string attributeName);

        XmlAttribute CreateAttribute(XmlDocument document, XmlElement element, string attributeName);

        XmlAttribute GetOrCreateAttribute(XmlDocument document, XmlElement element, string attributeName);
    }
}
