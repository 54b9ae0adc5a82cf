/*
 * Builds an IDocument for the settings file at the given path.
 */
namespace Selnebex.Elvono.Xml
{
    public interface IDocumentFactory
    {
        IDocument Create(string path);
    }
}
