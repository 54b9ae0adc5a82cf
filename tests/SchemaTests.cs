/*
 * Reads schema metadata for MySQL and SQLite through DatabaseFactory and holds both to the same
 * expectations in AssertSchema: keys and nullability in customers, column order and the foreign
 * key in orders, and the columns of the big_orders view. The MySQL test also shows that the table
 * list is kept until Reset. The SQLite test builds its schema in a temporary file, and an unknown
 * type name throws NotSupportedException.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Selnebex.Elvono.Data;
using Selnebex.Elvono.Data.Impl;
using Xunit;

namespace Backend.Tests
{
    public class SchemaTests
    {
        static IDatabaseFactory Factory
        {
            get { return new DatabaseFactory(); }
        }

        static void AssertSchema(IDatabase database)
        {
            var customers = database.Tables.Single(t => t.Name == "customers");
            var id = customers.Columns.Single(c => c.ColumnName == "Id");
            Assert.True(id.IsAutoIncrement);
            Assert.False(id.AllowDBNull);
            Assert.True(id.IsKey);
            Assert.Equal(typeof(string), customers.Columns.Single(c => c.ColumnName == "Name").DataType);
            Assert.False(customers.Columns.Single(c => c.ColumnName == "Name").AllowDBNull);
            Assert.True(customers.Columns.Single(c => c.ColumnName == "City").AllowDBNull);
            Assert.Equal(new[] { "Id" }, customers.PrimaryKeys.Select(k => k.ColumnName));

            var orders = database.Tables.Single(t => t.Name == "orders");
            // Columns are expected in declaration order, not sorted.
            Assert.Equal(new[] { "Id", "CustomerId", "Total" }, orders.Columns.Select(c => c.ColumnName));
            Assert.Equal(new[] { "Id" }, orders.PrimaryKeys.Select(k => k.ColumnName));
            var foreignKey = orders.ForeignKeys.Single();
            // Checks all four ends of the foreign key in one comparison: primary key table and
            // column, then foreign key table and column.
            Assert.Equal(new[] { "customers", "Id", "orders", "CustomerId" },
                         new[] { foreignKey.PrimaryKeyTableName, foreignKey.PrimaryKeyColumnName, foreignKey.ForeignKeyTableName, foreignKey.ForeignKeyColumnName });
            Assert.Empty(customers.ForeignKeys);

            var view = database.Views.Single(v => v.Name == "big_orders");
            Assert.Equal(new[] { "Id", "Total" }, view.Columns.Select(c => c.ColumnName));
        }

        [Fact]
        public void ReadsAMySqlSchemaAndRereadsItAfterReset()
        {
            MariaDb.CreateSchema();
            var database = Factory.Create("MySqlClient", MariaDb.ConnectionString);

            AssertSchema(database);
            Assert.Empty(database.StoredProcedures);

            // A table created after the first read stays invisible until Reset makes the database
            // read the schema again.
            MariaDb.Execute("CREATE TABLE extra (Id INT PRIMARY KEY)");
            Assert.DoesNotContain(database.Tables, t => t.Name == "extra");
            database.Reset();
            Assert.Contains(database.Tables, t => t.Name == "extra");
        }

        [Fact]
        public void ReadsASQLiteSchema()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + file))
                {
                    connection.Open();
                    // Mirrors the MariaDB schema, plus a view that does not include its table's
                    // key.
                    new SQLiteCommand(@"CREATE TABLE customers (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, City TEXT NULL);
                        CREATE TABLE orders (Id INTEGER PRIMARY KEY AUTOINCREMENT, CustomerId INTEGER NOT NULL REFERENCES customers(Id), Total NUMERIC NOT NULL);
                        CREATE VIEW big_orders AS SELECT Id, Total FROM orders WHERE Total > 10;
                        CREATE VIEW customer_cities AS SELECT Name, City FROM customers;", connection).ExecuteNonQuery();
                }

                // The type is given in lower case here; the test expects the factory to accept it.
                IDatabase database = Factory.Create("sqliteclient", "Data Source=" + file);
                AssertSchema(database);
                // A view without its table's key: the key column that SQLite adds to the view's schema table is hidden.
                Assert.Equal(new[] { "Name", "City" }, database.Views.Single(v => v.Name == "customer_cities").Columns.Select(c => c.ColumnName));
            }
            finally
            {
                // Pooled connections can keep the file open, so they are cleared before deleting
                // it.
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        [Fact]
        public void RejectsAnUnknownDatabaseType()
        {
            Assert.Throws<NotSupportedException>(() => Factory.Create("PostgresClient", "Host=localhost"));
        }
    }
}
