/*
 * Decides whether SQL for a connection needs named parameter placeholders (true) or bare
 * positional markers (false), by checking the type name of the wrapped ADO.NET connection.
 */
using System;
using System.Data.OleDb;

namespace Elvono.Persistence.Database.Filters
{
    internal class FilterConnectionService
    {
        public bool IsParameterNameRequired(IConnection connection)
        {
            Connection localConnection = connection as Connection;
            // Anything that is not the Connection wrapper, or that wraps nothing, defaults to
            // named placeholders.
            if (localConnection == null || localConnection.InnerConnection == null)
            {
                return true;
            }
            Type connectionType = localConnection.InnerConnection.GetType();
            var connectionTypeName = connectionType.Name;
            if (typeof(OleDbConnection).Name.Equals(connectionTypeName))
            {
                return false;
            }
            if ("sqliteconnection".Equals(connectionTypeName.ToLower()))
            {
                return false;
            }
            return true;
        }
    }
}
