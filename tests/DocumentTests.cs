/*
 * Integration tests that run the document and editor code against a MariaDB schema and a
 * connection settings file. The constructor gives each test its own temporary directory and calls
 * MappingFiles.WriteConnectionSettings and MariaDb.CreateSchema, and Dispose deletes the directory
 * again. xUnit builds a new instance for each test, so this setup runs before every test. The
 * tests cover opening a mapping document and resolving its connection key, syncing a document with
 * the schema, saving and reopening it, and checking that the editor pane saves to its new path
 * after a rename.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Shell.Interop;
using Selnebex.Elvono.Client.WpfWindowPresenter;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Service;
using Selnebex.Elvono.VsPackage;
using Selnebex.Elvono.Xml;
using Xunit;

namespace Backend.Tests
{
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh directory name, so tests do not share mapping files.
        /// </summary>
        readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public DocumentTests()
        {
            Directory.CreateDirectory(_directory);
            MappingFiles.WriteConnectionSettings();
            MariaDb.CreateSchema();
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        string WriteMapping(string rootAttributes)
        {
            string path = Path.Combine(_directory, Guid.NewGuid() + ".elvono");
            // Writes only the root element, in the mapping namespace, carrying the given
            // attributes; an empty string gives a root with no attributes.
            File.WriteAllText(path, string.Format("<Elvono xmlns=\"{0}\" {1} />", MappingFiles.Namespace, rootAttributes));
            return path;
        }

        [Fact]
        public void OpensADocumentAndFindsItsConnection()
        {
            var factory = IocService.GetObject<IDocumentFactory>();

            IDocument document = factory.Create(WriteMapping("ConnectionKey=\"Elvono\""));

            // Key "Elvono" resolves to MySqlClient with MariaDB's connection string. Assigning a
            // new key re-resolves Type and ConnectionString from the settings.
            Assert.False(document.IsConnectionKeyEmpty());
            Assert.Equal("MySqlClient", document.Type);
            Assert.Equal(MariaDb.ConnectionString, document.ConnectionString);
            document.ConnectionKey = "Archive";
            Assert.Equal("SQLiteClient", document.Type);
            Assert.Equal("Data Source=archive.db", document.ConnectionString);
            // An empty key and the literal $ConnectionKey$ both count as empty, while a root with
            // no ConnectionKey attribute makes Create throw XmlException.
            Assert.True(factory.Create(WriteMapping("ConnectionKey=\"\"")).IsConnectionKeyEmpty());
            Assert.True(factory.Create(WriteMapping("ConnectionKey=\"$ConnectionKey$\"")).IsConnectionKeyEmpty());
            Assert.Throws<XmlException>(() => factory.Create(WriteMapping("")));
        }

        [Fact]
        public void KeepsADocumentInSyncWithTheSchema()
        {
            string path = WriteMapping("ConnectionKey=\"Elvono\"");
            IDocument document = IocService.GetObject<IDocumentFactory>().Create(path);
            IDatabase database = IocService.GetObject<IDatabaseFactory>().Create(document.Type, document.ConnectionString);

            // After Sync, the document holds the database's tables, keys and views, with columns
            // in database order, and HasChanged is true.
            MappingFiles.Sync(document, database);

            ITableNode customers = document.Tables["customers"];
            Assert.Equal(new[] { "id", "name", "city" }, customers.Columns.Select(c => c.Id));
            Assert.Equal(new[] { "id" }, customers.PrimaryKeys.Select(k => k.Id));
            Assert.Equal("customers", document.Tables["orders"].ForeignKeys.Single().PrimaryKeyTableName);
            Assert.Equal(new[] { "id", "total" }, document.Views["big_orders"].Columns.Select(c => c.Id));
            Assert.True(document.HasChanged);

            // A nullable generate type reads back as it was set.
            IColumnNode city = customers.Columns["city"];
            city.GenerateType = typeof(int?);
            Assert.Equal(typeof(int?), city.GenerateType);
            IParameterNode parameter = document.CreateOrUpdateStoredProcedure(new GenerationTests.OrdersOfCustomer()).Parameters.Single();
            parameter.GenerateType = typeof(int?);
            Assert.Equal(typeof(int?), parameter.GenerateType);

            customers.Columns["name"].GenerateName = "FullName";
            // After name is renamed to FullName and City is dropped, a second Sync removes city
            // but keeps FullName, so the generated names become Id and FullName.
            MariaDb.Execute("ALTER TABLE customers DROP COLUMN City");
            MappingFiles.Sync(document, database);

            customers = document.Tables["customers"];
            Assert.Equal(new[] { "Id", "FullName" }, customers.Columns.Select(c => c.GenerateName));

            // Save clears HasChanged, and reopening the file gives the same table ids and
            // generated column names.
            document.Save(path);
            Assert.False(document.HasChanged);
            IDocument reopened = IocService.GetObject<IDocumentFactory>().Create(path);
            Assert.Equal(document.Tables.Select(t => t.Id), reopened.Tables.Select(t => t.Id));
            Assert.Equal(new[] { "Id", "FullName" }, reopened.Tables["customers"].Columns.Select(c => c.GenerateName));
        }

        /// <summary>
        /// Records the last path passed to SaveFile, and always reports a change so that the pane
        /// goes ahead with saving.
        /// </summary>
        class Presenter : IWpfWindowPresenter
        {
            public string SavedTo;
            public void LoadFile(string fileName) { }
            public void SaveFile(string filename) { SavedTo = filename; }
            public void Undo() { }
            public bool HasFileObjectChanged { get { return true; } }
        }

        [Fact]
        public void TheEditorPaneSavesToItsFileAfterARename()
        {
            var presenter = new Presenter();
            IVsPersistDocData pane = new ElvonoEditorPane(new ElvonoFilePackage(), presenter);
            string moniker;
            int cancelled;

            // The file is loaded as Old.elvono and renamed to New.elvono, then saved. Both the
            // presenter's SaveFile and the returned moniker must use the new path.
            pane.LoadDocData("/tmp/Old.elvono");
            pane.RenameDocData(0, null, 0, "/tmp/New.elvono");
            pane.SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out moniker, out cancelled);

            Assert.Equal("/tmp/New.elvono", presenter.SavedTo);
            Assert.Equal("/tmp/New.elvono", moniker);
        }
    }
}
