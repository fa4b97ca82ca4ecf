/*
 * Declares a serializable exception type that adds no members of its own; each constructor only
 * passes a message, an inner exception or serialization data through to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Fog.Application
{
    [global::System.Serializable]
    public class FogApplicationLoadingException : Exception
    {
        public FogApplicationLoadingException()
        {
        }

        public FogApplicationLoadingException(string message)
            : base(message)
        {
        }

        public FogApplicationLoadingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// The runtime formatter calls this constructor when it rebuilds the exception from
        /// SerializationInfo, so it must keep this signature.
        /// </summary>
        protected FogApplicationLoadingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
