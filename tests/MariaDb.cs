using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// Runs SQL on the MariaDB that test.sh starts, to set up the tests' schema and check its rows.
    /// </summary>
    internal static class MariaDb
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=33306;Database=elvono;Uid=elvono;Pwd=elvono;SslMode=Disabled";

        /// <summary>
        /// Creates the tests' schema anew: two tables joined by a foreign key, a view and a
        /// stored procedure, with three customers and three orders.
        /// </summary>
        public static void CreateSchema()
        {
            Execute(@"DROP TABLE IF EXISTS extra; DROP VIEW IF EXISTS big_orders; DROP TABLE IF EXISTS orders;
                DROP TABLE IF EXISTS customers; DROP PROCEDURE IF EXISTS orders_of_customer;
                CREATE TABLE customers (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50) NOT NULL, City VARCHAR(50) NULL);
                CREATE TABLE orders (Id INT AUTO_INCREMENT PRIMARY KEY, CustomerId INT NOT NULL, Total DECIMAL(10,2) NOT NULL,
                    FOREIGN KEY (CustomerId) REFERENCES customers(Id));
                CREATE VIEW big_orders AS SELECT Id, Total FROM orders WHERE Total > 10;
                INSERT INTO customers (Name, City) VALUES ('Anna', 'Bonn'), ('Bert', NULL), ('Carl', 'Bonn');
                INSERT INTO orders (CustomerId, Total) VALUES (1, 10.50), (1, 20.00), (3, 5.25);
                CREATE PROCEDURE orders_of_customer(IN customer INT) SELECT Id FROM orders WHERE CustomerId = customer ORDER BY Id;");
        }

        public static void Execute(string sql)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }
    }
}
