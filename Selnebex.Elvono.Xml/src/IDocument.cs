/*
 * Root contract of the settings file: connection identity, per-kind ignore switches, the three
 * node collections and saving. Each CreateOrUpdate method takes a database object and returns the
 * matching node.
 */
using Selnebex.Elvono.Data;

namespace Selnebex.Elvono.Xml
{
    public interface IDocument
    {
        string ConnectionString { get; }

        string ConnectionKey { get; set; }

        string Type { get; }

        bool IgnoreTables { get; set; }

        bool IgnoreStoredProcedures { get; set; }

        bool IgnoreViews { get; set; }

        bool HasChanged { get; }

        void Reset();

        /// <summary>
        /// Lets callers test the key before using the connection; an empty key is the case
        /// ConnectionKeyEmptyException describes.
        /// </summary>
        bool IsConnectionKeyEmpty();

        INodeCollection<ITableNode> Tables { get; }

        INodeCollection<IStoredProcedureNode> StoredProcedures { get; }

        INodeCollection<IViewNode> Views { get; }

        ITableNode CreateOrUpdateTable(ITable table);

        IStoredProcedureNode CreateOrUpdateStoredProcedure(IStoredProcedure storedProcedure);

        IViewNode CreateOrUpdateView(IView view);

        void Save(string filename);
    }
}
