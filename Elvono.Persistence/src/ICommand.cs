/*
 * Disposable command over a connection and optional transaction. It holds text, a command type and
 * parameters, and it runs either as a reader or as a non-query returning an int. Parameters are
 * made with CreateParameter and attached with AddParameter, since the Parameters collection is
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Elvono.Persistence
{
    public interface ICommand : IDisposable
    {
        string CommandText { get; set; }
        CommandType CommandType { get; set; }
        IConnection Connection { get; set; }
        ITransaction Transaction { get; set; }
        IEnumerable<IParameter> Parameters { get; }
        IParameter CreateParameter();
        void AddParameter(IParameter parameter);
        IDataReader ExecuteReader();
        IDataReader ExecuteReader(CommandBehavior behavior);
        int ExecuteNonQuery();
    }
}
