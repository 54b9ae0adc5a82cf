using System;
using System.IO;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Xml;

namespace Backend.Tests
{
    /// <summary>
    /// Writes the connection settings that mapping documents name, where the add-in keeps them.
    /// </summary>
    internal static class MappingFiles
    {
        public const string Namespace = "http://www.selnebex.com/elvono/mapping";

        public static void WriteConnectionSettings()
        {
            string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Selnebex", "Elvono", "Settings");
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, "ConnectionSettings.xml"),
                "<configuration><entry id=\"Elvono\" type=\"MySqlClient\" connectionString=\"" + MariaDb.ConnectionString + "\" />" +
                "<entry id=\"Archive\" type=\"SQLiteClient\" connectionString=\"Data Source=archive.db\" /></configuration>");
        }

        /// <summary>
        /// Syncs the document with the schema as the editor's tree does when it loads, then switches
        /// off the table node that MySQL also reads for each view, as a user does in the detail pane.
        /// </summary>
        public static void Sync(IDocument document, IDatabase database)
        {
            document.Reset();
            database.Reset();
            foreach (ITable table in database.Tables)
            {
                ITableNode node = document.CreateOrUpdateTable(table);
                if (!document.Tables.Contains(node.Id))
                    document.Tables.Add(node);
            }
            foreach (IView view in database.Views)
            {
                IViewNode node = document.CreateOrUpdateView(view);
                if (!document.Views.Contains(node.Id))
                    document.Views.Add(node);
                if (document.Tables.Contains(node.Id))
                    document.Tables[node.Id].Generate = false;
            }
        }
    }
}
