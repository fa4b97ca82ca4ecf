/*
 * Defines a serializable exception type with the standard constructor set that passes the message
 * and inner exception to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace FOG.Project.Catchment.Split
{
    [Serializable]
    public class NotSplittedShapeException : Exception
    {
        public NotSplittedShapeException()
        {
        }

        public NotSplittedShapeException(string message) : base(message)
        {
        }

        public NotSplittedShapeException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data when the runtime deserializes it.
        /// </summary>
        protected NotSplittedShapeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
