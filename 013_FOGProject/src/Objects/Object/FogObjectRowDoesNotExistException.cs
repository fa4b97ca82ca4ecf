/*
 * Exception type with two constructors: one takes only a message, the other also wraps an inner
 * exception.
 */
using System;

namespace FOG.Project.Objects.Object
{
    internal class FogObjectRowDoesNotExistException : Exception
    {

        public FogObjectRowDoesNotExistException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public FogObjectRowDoesNotExistException(string message) : base(message)
        {
        }
    }
}
