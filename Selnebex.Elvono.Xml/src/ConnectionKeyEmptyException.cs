/*
 * Exception signalling that a document has no connection key, with the usual constructor set for a
 * default, custom or wrapped message.
 */
using System;
using System.Runtime.Serialization;

namespace Selnebex.Elvono.Xml
{
    /// <summary>
    /// Exception thrown when ConnectionKey is empty
    /// </summary>
    [Serializable]
    public class ConnectionKeyEmptyException : Exception
    {
        public ConnectionKeyEmptyException()
            : base("Connection is Empty")
        {
        }

        public ConnectionKeyEmptyException(string message)
            : base(message)
        {
        }

        public ConnectionKeyEmptyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute needs when
        /// the exception crosses a boundary.
        /// </summary>
        protected ConnectionKeyEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
