/*
 * Recreates the schema for each test, since xUnit builds a new instance per test, so every test
 * starts from three customers and three orders. The tests load entities with filters and sorters
 * and load asynchronously with completion events. They persist a mixed batch in one transaction,
 * check rollback and read-only behaviour, and run a stored procedure. Results are checked by
 * querying MariaDB directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Elvono.Persistence;
using Elvono.Persistence.Database;
using Elvono.Persistence.Database.Commands;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Database.Filters;
using Elvono.Persistence.Database.Sorter;
using Elvono.Persistence.Entities;
using Elvono.Persistence.Filters;
using Elvono.Persistence.Sorter;
using Xunit;

namespace Backend.Tests
{
    public class PersistenceTests
    {
        public PersistenceTests()
        {
            MariaDb.CreateSchema();
        }

        /// <summary>
        /// The table name is placed straight into the SQL text, so callers pass literal names.
        /// </summary>
        static long Count(string table)
        {
            return Convert.ToInt64(MariaDb.Scalar("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void LoadsAllEntitiesFromTheConfiguredConnection()
        {
            var customers = new EntityLoader<Customer>().LoadEntities().ToList();

            Assert.Equal(new[] { "Anna", "Bert", "Carl" }, customers.Select(c => c.Name).OrderBy(n => n));
            // A NULL City loads as a null string.
            Assert.Null(customers.Single(c => c.Name == "Bert").City);
            Assert.All(customers, c => Assert.Equal(EntityState.Unchanged, ((IEntity)c).State));
        }

        [Fact]
        public void LoadsByFiltersAndSorter()
        {
            var loader = new EntityLoader<Order>("Elvono");

            // Comparing Order.CustomerId with Customer.Id joins orders to customers; all three
            // orders have a customer, so three rows come back.
            var joined = loader.LoadEntities(new CompareFilter(new CompareItem(typeof(Order), "CustomerId"), CompareOperator.Equal,
                                                               new CompareItem(typeof(Customer), "Id")));
            Assert.Equal(3, joined.Count());

            // AddValue builds the IN list (3, 2); only one order, with total 5.25, belongs to
            // those customers.
            var inFilter = new InFilter(typeof(Order), "CustomerId");
            inFilter.AddValue(3);
            inFilter.AddValue(2);
            Assert.Equal(new[] { 5.25m }, loader.LoadEntities(inFilter).Select(o => o.Total));

            // Sorting by CustomerId ascending, then by Total descending, gives 20.00 and 10.50 for
            // customer 1 before 5.25 for customer 3.
            var sorter = new EntitySorter("CustomerId", SortDirection.Ascending);
            sorter.Add("Total", SortDirection.Descending);
            Assert.Equal(new[] { 20.00m, 10.50m, 5.25m }, loader.LoadEntities(sorter).Select(o => o.Total));
            Assert.Equal(5.25m, loader.LoadSingleEntity(inFilter, sorter).Total);

            // With Greater, the 5.25 order (CustomerId 3) matches customers 1 and 2, so it comes
            // back once per match, twice in all.
            var greater = loader.LoadEntities(new CompareFilter(new CompareItem(typeof(Order), "CustomerId"), CompareOperator.Greater,
                                                                new CompareItem(typeof(Customer), "Id")));
            Assert.Equal(new[] { 5.25m, 5.25m }, greater.Select(o => o.Total));
        }

        [Fact]
        public void LoadsAsynchronouslyAndRaisesTheCompletedEvent()
        {
            var loader = new EntityLoader<Customer>("Elvono");
            // The AutoResetEvent resets after each successful wait, so each of the four waits
            // needs its own Set from a handler.
            var done = new AutoResetEvent(false);
            IEnumerable<Customer> result = null;
            Customer single = null;
            Exception error = null;
            // Result is read only when Error is null, so a failed load leaves result and single
            // untouched.
            loader.LoadEntitiesAsyncCompleted += (sender, e) => { error = e.Error; if (error == null) result = e.Result; done.Set(); };
            loader.LoadSingleEntityAsyncCompleted += (sender, e) => { error = e.Error; if (error == null) single = e.Result; done.Set(); };

            loader.LoadEntitiesAsync(new EntitySorter("Name", SortDirection.Descending));
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal(new[] { "Carl", "Bert", "Anna" }, result.Select(c => c.Name));

            loader.LoadSingleEntityAsync(new EntitySorter("Name", SortDirection.Descending));
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal("Carl", single.Name);

            // A failing query is reported through the completed events.
            var unknownColumn = new InFilter(typeof(Customer), "Nope");
            unknownColumn.AddValue(1);
            loader.LoadEntitiesAsync(unknownColumn);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.NotNull(error);
            // Clearing error makes the next assertion prove that the single-entity path reports
            // the failure on its own.
            error = null;
            loader.LoadSingleEntityAsync(unknownColumn);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.NotNull(error);
        }

        [Fact]
        public void PersistsInsertUpdateAndDeleteInOneTransaction()
        {
            // One Connection is shared by the loaders and the manager.
            var connection = new Connection("Elvono");
            var customers = new EntityLoader<Customer>(connection).LoadEntities().ToList();
            var bert = customers.Single(c => c.Name == "Bert");
            bert.City = "Köln";
            var created = new Customer { Name = "Dora" };
            var order = new EntityLoader<Order>(connection).LoadSingleEntity(new EntitySorter("Total", SortDirection.Ascending));
            // The cheapest order, 5.25, is marked for deletion instead of being changed.
            order.MarkToDeleteOnPersist();
            // Loading through the subclass still fills the base class's private fields and maps to
            // the customers table.
            var carl = new EntityLoader<RegularCustomer>(connection).LoadEntities().Single(c => c.Name == "Carl");
            carl.City = "Essen";

            var manager = new EntityPersistenceManager(connection);
            manager.AddRange(new IEntity[] { bert, created, order, carl });

            Assert.Equal(EntityState.Modified, ((IEntity)bert).State);
            Assert.True(manager.Persist());
            Assert.Equal("Köln", MariaDb.Scalar("SELECT City FROM customers WHERE Name = 'Bert'"));
            // The three seeded customers take the first ids, so Dora is inserted as Id 4.
            Assert.Equal("Dora", MariaDb.Scalar("SELECT Name FROM customers WHERE Id = 4"));
            Assert.Equal("Essen", MariaDb.Scalar("SELECT City FROM customers WHERE Name = 'Carl'"));
            Assert.Equal(2L, Count("orders"));
            Assert.Equal(EntityState.Unchanged, ((IEntity)created).State);
            // After persisting, the inserted entity becomes Unchanged, while the deleted one stays
            // Deleted.
            Assert.Equal(EntityState.Deleted, ((IEntity)order).State);
        }

        [Fact]
        public void RollbackRestoresStatesAndCatchExceptionReturnsFalse()
        {
            var created = new Customer { Name = "Dora" };
            // Without a Name, this insert violates the NOT NULL Name column and fails the whole
            // batch.
            var invalid = new Customer();
            var manager = new EntityPersistenceManager("Elvono");
            manager.Add(created);
            manager.Add(invalid);

            // CatchException turns the failure into false. The batch is rolled back, so Dora's
            // insert is undone, the count stays 3 and her state returns to Created.
            Assert.False(manager.Persist(ExceptionHandleType.CatchException));
            Assert.Equal(EntityState.Created, ((IEntity)created).State);
            Assert.Equal(3L, Count("customers"));
            // Without that option, the same failure is thrown.
            Assert.ThrowsAny<Exception>(() => manager.Persist());

            // Saved twice in one transaction, inserted and then updated: the rollback restores Created.
            var connection = new Connection("Elvono");
            connection.Open();
            ITransaction transaction = connection.BeginTransaction();
            ((IEntity)created).Save(transaction);
            created.City = "Bonn";
            ((IEntity)created).Save(transaction);
            transaction.Rollback();
            connection.Close();
            Assert.Equal(EntityState.Created, ((IEntity)created).State);
        }

        [Fact]
        public void PersistsAsynchronously()
        {
            var manager = new EntityPersistenceManager("Elvono");
            manager.Add(new Customer { Name = "Emil" });
            // A ManualResetEvent is enough here, because it is waited on only once.
            var done = new ManualResetEvent(false);
            bool result = false;
            manager.PersistAsyncCompleted += (sender, e) => { result = e.Result; done.Set(); };

            manager.PersistAsync();

            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.True(result);
            Assert.Equal(4L, Count("customers"));
        }

        [Fact]
        public void ReadOnlyEntityIsNotWritten()
        {
            var manager = new EntityPersistenceManager("Elvono");
            // The entity is constructed unwritable, so Persist succeeds but inserts nothing and
            // the count stays 3.
            manager.Add(new ReadOnlyCustomer { Name = "Fritz" });

            Assert.True(manager.Persist());
            Assert.Equal(3L, Count("customers"));
        }

        [Fact]
        public void RunsAStoredProcedure()
        {
            // Customer 1 owns orders 1 and 2, and the assertion expects them in that order.
            var procedure = new OrdersOfCustomer(new Connection("Elvono")) { Customer = 1 };

            var ids = new List<int>();
            using (IDataReader reader = procedure.ExecuteReader())
            {
                while (reader.Read())
                {
                    ids.Add(reader.GetInt32(0));
                }
            }

            Assert.Equal(new[] { 1, 2 }, ids);
            // Disposing the reader leaves the procedure's connection closed.
            Assert.Equal(ConnectionState.Closed, procedure.Connection.State);
        }

        [Table(Name = "customers")]
        public class ReadOnlyCustomer : Entity
        {
            private string _Name;

            public ReadOnlyCustomer() : base(WriteableState.False)
            {
            }

            [Column(Name = "Name", Ordinal = 1, Storage = "_Name")]
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
        }

        // In the shape that the code generator emits for stored procedures.
        public class OrdersOfCustomer : StoredProcedure
        {
            /// <summary>
            /// The command text is the procedure's name, run with CommandType.StoredProcedure.
            /// </summary>
            private const string commandText = "orders_of_customer";
            /// <summary>
            /// One static factory serves all instances; it picks the escape provider that matches
            /// each connection.
            /// </summary>
            private static IQueryEscapeProviderFactory queryEscapeProviderFactory = new QueryEscapeProviderFactory();
            private int _Customer;

            public OrdersOfCustomer(IConnection connection) : base(commandText, connection)
            {
            }

            public int Customer
            {
                get { return _Customer; }
                set { _Customer = value; }
            }

            /// <summary>
            /// Builds a new command on every call, so it uses the current Customer value and any
            /// Transaction set on the procedure.
            /// </summary>
            protected override ICommand CreateCommand()
            {
                if (Connection == null)
                {
                    throw new NullReferenceException("Connection is not set");
                }
                IQueryEscapeProvider escapeProvider = queryEscapeProviderFactory.Create(Connection);
                ICommand command = Connection.CreateCommand();
                command.CommandText = commandText;
                command.CommandType = CommandType.StoredProcedure;
                if (Transaction != null)
                {
                    command.Transaction = Transaction;
                }
                IParameter customerParameter = command.CreateParameter();
                customerParameter.Direction = ParameterDirection.Input;
                // The parameter name is the connection's parameter prefix followed by customer,
                // matching the procedure's parameter.
                customerParameter.ParameterName = string.Format("{0}customer", escapeProvider.ParameterEscape);
                customerParameter.Value = this.Customer;
                command.AddParameter(customerParameter);
                return command;
            }
        }
    }
}
