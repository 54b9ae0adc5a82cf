/*
 * Disposable transaction on a connection that commits or rolls back. It raises events before and
 * after each commit or rollback, so listeners can react to either outcome.
 */
using System;

namespace Elvono.Persistence
{
    // ReSharper disable TooManyDeclarations
    public interface ITransaction : IDisposable
    {
        IConnection Connection { get; }
        void Commit();
        void Rollback();
        event EventHandler<EventArgs> Rollbacked;
        event EventHandler<EventArgs> Rollbacking;
        event EventHandler<EventArgs> Committed;
        event EventHandler<EventArgs> Committing;

        
    }
    // ReSharper restore TooManyDeclarations
}
