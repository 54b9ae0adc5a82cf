using System;
using System.IO;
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
        /// Creates the library example's schema anew: two tables joined by a foreign key, a view
        /// and a stored procedure, with three customers and three orders.
        /// </summary>
        public static void CreateSchema()
        {
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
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
