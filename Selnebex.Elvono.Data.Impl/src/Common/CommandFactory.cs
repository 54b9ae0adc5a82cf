/*
 * Builds ADO.NET commands and named parameters for any IDbConnection, so provider code shares one
 * way of setting the connection, the text and the parameter values.
 */
#region using directives

using System.Data;
using log4net;

#endregion

namespace Selnebex.Elvono.Data.Impl.Common
{
    internal class CommandFactory
    {
        /// <summary>
        /// The connection is not opened here; callers open it before they execute the command.
        /// </summary>
        public IDbCommand Create(string commandText, IDbConnection connection)
        {
            IDbCommand command = connection.CreateCommand();
            command.Connection = connection;
            command.CommandText = commandText;
            return command;
        }

        public void AddParameter(IDbCommand command, string parameterName, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
