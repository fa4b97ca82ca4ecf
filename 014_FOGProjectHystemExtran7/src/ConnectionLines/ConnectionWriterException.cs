/*
 * Declares an internal exception that wraps an underlying exception with a descriptive message.
 */
using System;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    class ConnectionWriterException : Exception
    {
        public ConnectionWriterException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
