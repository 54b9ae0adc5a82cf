using System;
using System.IO;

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
                "<configuration><entry id=\"Elvono\" type=\"MySqlClient\" connectionString=\"" + MariaDb.ConnectionString + "\" /></configuration>");
        }
    }
}
