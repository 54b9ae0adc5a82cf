// ReSharper disable TooManyDeclarations
using System;
using System.Data;


namespace Elvono.Persistence
{
    /// <summary>
    /// Disposable connection that opens and closes, reports its ConnectionState, and creates the
    /// commands and transactions that work against it.
    /// </summary>
    public interface IConnection:IDisposable
    {
        ITransaction BeginTransaction();
        ICommand CreateCommand();
        void Open();
        void Close();

        ConnectionState State { get; }


        
    }

    
}
