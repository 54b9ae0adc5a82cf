/*
 * Creates a node either from database data or from an existing XML node, in both cases for the
 * owning document.
 */
using System.Xml;

namespace Selnebex.Elvono.Xml
{
    /// <summary>
    /// Node factory
    /// </summary>
    public interface INodeFactory<TNode, TData>
    {
        TNode Create(IDocument document, TData data);

        TNode Create(IDocument document, XmlNode xmlNode);
    }
}
