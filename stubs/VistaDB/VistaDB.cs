// Stand-in for the VistaDB embedded database engine (not served): only the types and members that
// Selnebex.Elvono.Data.Impl uses. There is no engine behind it: opening a connection or reading a
// table schema throws NotSupportedException, so the project's code runs up to the engine.
using System;
using System.Collections;
using System.Data;

namespace VistaDB
{
    public enum VistaDBType
    {
        Char, NChar, VarChar, NVarChar, Text, NText, TinyInt, SmallInt, Int, BigInt, Real, Float,
        Decimal, Money, SmallMoney, Bit, DateTime, Image, VarBinary, UniqueIdentifier, SmallDateTime, Timestamp
    }
}

namespace VistaDB.DDA
{
    public interface IVistaDBTableSchema
    {
        object Identities { get; }
    }
}

namespace VistaDB.Provider
{
    public class VistaDBConnection : IDbConnection
    {
        public string ConnectionString { get; set; }
        public int ConnectionTimeout { get { return 0; } }
        public string Database { get { return string.Empty; } }
        public ConnectionState State { get { return ConnectionState.Closed; } }

        /// <summary>
        /// This stub always throws, whereas VistaDB opens the database. State is therefore always
        /// Closed, and Close does nothing.
        /// </summary>
        public void Open()
        {
            throw new NotSupportedException("The VistaDB engine is not available");
        }

        public void Close()
        {
        }

        public VistaDB.DDA.IVistaDBTableSchema GetTableSchema(string tableName)
        {
            throw new NotSupportedException("The VistaDB engine is not available");
        }

        public IDbTransaction BeginTransaction() { throw new NotSupportedException("The VistaDB engine is not available"); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { return BeginTransaction(); }
        public void ChangeDatabase(string databaseName) { throw new NotSupportedException("The VistaDB engine is not available"); }
        public IDbCommand CreateCommand() { return new VistaDBCommand(null) { Connection = this }; }
        public void Dispose() { }
    }

    public class VistaDBCommand : IDbCommand
    {
        private readonly VistaDBParameterCollection _parameters = new VistaDBParameterCollection();

        public VistaDBCommand(string commandText)
        {
            CommandText = commandText;
        }

        public IDbConnection Connection { get; set; }
        public IDbTransaction Transaction { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDataParameterCollection Parameters { get { return _parameters; } }
        public UpdateRowSource UpdatedRowSource { get; set; }

        public IDbDataParameter CreateParameter() { return new VistaDBParameter(null, null); }
        /// <summary>
        /// Every execute method throws here, so a command can be built and given parameters but
        /// never run.
        /// </summary>
        public int ExecuteNonQuery() { throw new NotSupportedException("The VistaDB engine is not available"); }
        public IDataReader ExecuteReader() { throw new NotSupportedException("The VistaDB engine is not available"); }
        public IDataReader ExecuteReader(CommandBehavior behavior) { return ExecuteReader(); }
        public object ExecuteScalar() { throw new NotSupportedException("The VistaDB engine is not available"); }
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }
    }

    public class VistaDBParameter : IDbDataParameter
    {
        public VistaDBParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        /// <summary>
        /// This stub always reports IsNullable as true, whatever the parameter is.
        /// </summary>
        public bool IsNullable { get { return true; } }
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public object Value { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }
    }

    public class VistaDBParameterCollection : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }

        public bool Contains(string parameterName) { return IndexOf(parameterName) >= 0; }

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (((IDataParameter) this[i]).ParameterName == parameterName) return i;
            }
            return -1;
        }

        public void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
    }
}
