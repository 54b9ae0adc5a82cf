/*
 * Drives the connection options page through its Windows Forms controls, found by type, and reads
 * ConnectionSettings.xml back after each step. The test starts from the entries that MappingFiles
 * writes. It checks that Add, Update and Remove change only the page's own list, and that only
 * SaveSettingsToStorage writes that list to the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualStudio.Shell;
using Selnebex.Elvono.VsPackage.Options;
using Xunit;

namespace Backend.Tests
{
    public class OptionsTests
    {
        static string SettingsPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Selnebex", "Elvono", "Settings", "ConnectionSettings.xml"); }
        }

        /// <summary>
        /// Flattens each entry element into id|connectionString|type, so saved entries can be
        /// compared as strings. The Cast assumes the root has only element children.
        /// </summary>
        static string[] SavedEntries()
        {
            var document = new XmlDocument();
            document.Load(SettingsPath);
            return document.DocumentElement.ChildNodes.Cast<XmlElement>()
                .Select(e => string.Join("|", e.GetAttribute("id"), e.GetAttribute("connectionString"), e.GetAttribute("type"))).ToArray();
        }

        [Fact]
        public void OptionsPageAddsUpdatesAndRemovesConnectionsAndSavesThemOnApply()
        {
            MappingFiles.WriteConnectionSettings();
            var page = new PersistenceOptions();
            // The window that the page hands to Visual Studio's dialog container.
            var window = (Control)typeof(DialogPage).GetProperty("Window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page, null);
            // The text boxes are told apart by their order in Controls: the first one holds the
            // connection string and the last one the id.
            var connectionString = window.Controls.OfType<TextBox>().First();
            var id = window.Controls.OfType<TextBox>().Last();
            var type = window.Controls.OfType<ComboBox>().Single();
            var keys = window.Controls.OfType<ListBox>().Single();
            // Buttons are looked up by caption inside the single FlowLayoutPanel, so renaming a
            // caption breaks the lookup.
            Func<string, Button> button = text => window.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == text);
            string before = string.Join(",", SavedEntries());

            id.Text = "Sales";
            connectionString.Text = "Data Source=sales.db";
            type.Text = "SQLiteClient";
            button("Add").PerformClick();
            // Selecting Sales, editing the id and pressing Update renames the entry from Sales to
            // Shop.
            keys.SelectedItem = "Sales";
            id.Text = "Shop";
            button("Update").PerformClick();
            // Neither Add nor Update has written the file yet.
            Assert.Equal(before, string.Join(",", SavedEntries()));

            page.SaveSettingsToStorage();
            Assert.Contains("Shop|Data Source=sales.db|SQLiteClient", SavedEntries());
            Assert.DoesNotContain(SavedEntries(), e => e.StartsWith("Sales|"));

            keys.SelectedItem = "Shop";
            button("Remove").PerformClick();
            page.SaveSettingsToStorage();
            Assert.DoesNotContain(SavedEntries(), e => e.StartsWith("Shop|"));
            // Removing Shop leaves the Elvono entry that the other tests depend on.
            Assert.Contains("Elvono|" + MariaDb.ConnectionString + "|MySqlClient", SavedEntries());

            // With no entry selected, Update and Remove leave the entries as they are.
            before = string.Join(",", SavedEntries());
            Assert.Null(keys.SelectedItem);
            button("Update").PerformClick();
            button("Remove").PerformClick();
            page.SaveSettingsToStorage();
            Assert.Equal(before, string.Join(",", SavedEntries()));
        }
    }
}
