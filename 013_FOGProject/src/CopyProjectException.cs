/*
 * Declares a serializable exception whose constructors pass an optional message and inner
 * exception straight to the base Exception.
 */
using System;

namespace FOG.Project
{
    [Serializable]
    public class CopyProjectException : Exception
    {
        public CopyProjectException()
        {
        }

        public CopyProjectException(string message) : base(message)
        {
        }

        /// <summary>
        /// The cause is kept as InnerException, so its stack trace stays reachable.
        /// </summary>
        public CopyProjectException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
