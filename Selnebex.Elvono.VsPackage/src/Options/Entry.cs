/*
 * Holds one saved connection setting as an immutable id, connection string and type.
 * ConnectionSettingsProvider.GetEntryByKey builds these from stored XML attributes.
 */
namespace  Selnebex.Elvono.VsPackage.Options
{
    using System;

    internal class Entry : IEntry
    {
        private readonly string _id;
        private readonly string _connectionString;
        private readonly string _type;

        /// <summary>
        /// Values are stored exactly as given, with no null or empty checks.
        /// </summary>
        public Entry(string id, string connectionString, string type)
        {
            _id = id;
            _connectionString = connectionString;
            _type = type;
        }

        public string Id
        {
            get { return _id; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string Type
        {
            get { return _type; }
        }
    }
}
