/*
 * Each test gets its own temporary mapping document, built by the constructor and deleted by
 * Dispose. The constructor writes the connection settings, recreates the database schema and
 * writes a bare root element. It then fills the document with the database's tables and views,
 * adds one stored procedure and saves it. The tests run the generator on that file, compile its
 * output in memory against the runtime assemblies and drive the compiled types by reflection
 * through loaders and the persistence manager, then check the rows directly. The last test
 * compares the generator's output for a shipped mapping with a committed text file.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Elvono.Persistence;
using Elvono.Persistence.Database;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Entities;
using Microsoft.CSharp;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Service;
using Selnebex.Elvono.Xml;
using Xunit;

namespace Backend.Tests
{
    public class GenerationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives every test its own file, because xUnit creates a fresh
        /// instance, and so runs the constructor and Dispose, for each test.
        /// </summary>
        readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".elvono");

        public GenerationTests()
        {
            // The root element's ConnectionKey, Elvono, matches the entry id that
            // WriteConnectionSettings writes.
            MappingFiles.WriteConnectionSettings();
            // Recreating the schema restores the seeded rows that earlier tests changed, such as
            // Bert's city or the deleted order.
            MariaDb.CreateSchema();
            File.WriteAllText(_path, string.Format("<Elvono xmlns=\"{0}\" ConnectionKey=\"Elvono\" />", MappingFiles.Namespace));
            IDocument document = IocService.GetObject<IDocumentFactory>().Create(_path);
            // Sync adds a node for each table and view, and switches off any table node that
            // carries a view's id.
            MappingFiles.Sync(document, IocService.GetObject<IDatabaseFactory>().Create(document.Type, document.ConnectionString));
            // The procedure node is created from an in-memory description, because the database
            // reader is not relied on for procedures here.
            document.StoredProcedures.Add(document.CreateOrUpdateStoredProcedure(new OrdersOfCustomer()));
            document.Save(_path);
        }

        public void Dispose()
        {
            File.Delete(_path);
        }

        /// <summary>
        /// One object describes both the procedure and its only parameter: an int input named
        /// customer at ordinal 1, returned as a one-element Parameters list.
        /// </summary>
        public class OrdersOfCustomer : IStoredProcedure, Selnebex.Elvono.Data.IParameter
        {
            public string Name { get { return "orders_of_customer"; } }
            public IEnumerable<Selnebex.Elvono.Data.IParameter> Parameters { get { return new[] { this }; } }
            public string ParameterName { get { return "customer"; } }
            public Type DataType { get { return typeof(int); } }
            public int OrdinalPosition { get { return 1; } }
            public ParameterDirection Direction { get { return ParameterDirection.Input; } }
        }

        /// <summary>
        /// Compiles the generated source into an in-memory assembly that references the assemblies
        /// holding IEntity and Entity, so the generated classes bind to the same runtime the tests
        /// load them with. Only errors fail the assertion, and their text appears in the failure
        /// message; warnings are ignored.
        /// </summary>
        static Assembly Compile(string code)
        {
            var parameters = new CompilerParameters { GenerateInMemory = true };
            parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Data.dll", "System.Runtime.Serialization.dll",
                typeof(IEntity).Assembly.Location, typeof(Entity).Assembly.Location });
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, code);
            Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
            return results.CompiledAssembly;
        }

        static IEnumerable<IEntity> Load(Type entityType)
        {
            // The entity type is only known after compiling, so EntityLoader<T> is closed over it
            // at run time and given the connection key Elvono.
            object loader = Activator.CreateInstance(typeof(EntityLoader<>).MakeGenericType(entityType), "Elvono");
            // Type.EmptyTypes selects the parameterless LoadEntities overload among the filter and
            // sorter overloads. The result is treated as IEnumerable<object>, which covariance
            // allows because entity types are classes.
            return ((IEnumerable<object>)loader.GetType().GetMethod("LoadEntities", Type.EmptyTypes).Invoke(loader, null)).Cast<IEntity>();
        }

        [Fact]
        public void GeneratedClassesCompileAndPersistThroughTheRuntime()
        {
            Assembly assembly = Compile(Host.Program.Generate(_path, "Generated"));

            Type customers = assembly.GetType("Generated.customers");
            Assert.True(customers.GetProperty("Name").CanWrite);
            // The generated static NameProperty holds the column name as a string.
            Assert.Equal("Name", customers.GetProperty("NameProperty").GetValue(null));
            IEntity bert = Load(customers).Single(c => (string)customers.GetProperty("Name").GetValue(c) == "Bert");
            Assert.Equal(EntityState.Unchanged, bert.State);
            var changed = new List<string>();
            ((INotifyPropertyChanged)bert).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // Changing a loaded, unchanged entity must move it to Modified and raise
            // PropertyChanged exactly once, for City only.
            customers.GetProperty("City").SetValue(bert, "Köln");
            Assert.Equal(EntityState.Modified, bert.State);
            Assert.Equal(new[] { "City" }, changed);
            // Serializable while a listener that is not is subscribed.
            new BinaryFormatter().Serialize(new MemoryStream(), bert);
            var manager = new EntityPersistenceManager("Elvono");
            manager.Add(bert);

            // A view maps to a class whose properties have no setters and whose loaded instances
            // report Writeable False.
            Type view = assembly.GetType("Generated.big_orders");
            Assert.False(view.GetProperty("Total").CanWrite);
            IEntity bigOrder = Load(view).First();
            Assert.Equal(WriteableState.False, bigOrder.Writeable);
            // A new, unwritable view entity is added to the same batch. The order count below
            // stays 3, so nothing is inserted for it.
            manager.Add((IEntity)Activator.CreateInstance(view));

            Assert.True(manager.Persist());
            Assert.Equal("Köln", MariaDb.Scalar("SELECT City FROM customers WHERE Name = 'Bert'"));
            Assert.Equal(3L, Convert.ToInt64(MariaDb.Scalar("SELECT COUNT(*) FROM orders")));

            Type procedureType = assembly.GetType("Generated.orders_of_customer");
            // The generated procedure class takes a connection, and its parameter becomes a
            // property named like the parameter, customer.
            object procedure = Activator.CreateInstance(procedureType, new Connection("Elvono"));
            procedureType.GetProperty("customer").SetValue(procedure, 3);
            using (IDataReader reader = ((Elvono.Persistence.Database.Commands.StoredProcedure)procedure).ExecuteReader())
            {
                Assert.True(reader.Read());
                // For customer 3, exactly one row is expected, with id 3.
                Assert.Equal(3, reader.GetInt32(0));
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void NodesNotMarkedForGenerationGiveNoClass()
        {
            IDocument document = IocService.GetObject<IDocumentFactory>().Create(_path);
            // Switching off the orders table and the big_orders view must drop their classes,
            // while customers stays.
            document.Tables["orders"].Generate = false;
            document.Views["big_orders"].Generate = false;
            document.Save(_path);

            string code = Host.Program.Generate(_path, "Generated");

            Assert.Contains("class customers", code);
            // The colon keeps this check from matching class orders_of_customer, whose class is
            // still generated.
            Assert.DoesNotContain("class orders :", code);
            Assert.DoesNotContain("class big_orders", code);
        }
   
        [Fact]
        public void GeneratesTheLibraryExampleAsCommitted()
        {
            // Carriage returns are stripped on both sides, so line endings alone do not fail the
            // comparison.
            string code = Host.Program.Generate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mapping.elvono"), "Example").Replace("\r", "");

            foreach (string name in new[] { "customers", "orders", "big_orders", "orders_of_customer" })
            {
                Assert.Contains("public partial class " + name + " :", code);
            }
            Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Generated.cs.txt")).Replace("\r", ""), code);
        }
    }
}
