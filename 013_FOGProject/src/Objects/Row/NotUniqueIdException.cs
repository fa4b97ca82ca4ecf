/*
 * A serializable exception type that adds no state of its own, only the usual message and
 * inner-exception constructors.
 */
using System;

namespace FOG.Project.Objects.Row
{
    [Serializable]
    public class NotUniqueIdException : Exception
    {
        public NotUniqueIdException() { }
        public NotUniqueIdException(string message) : base(message) { }
        public NotUniqueIdException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Lets serializers rebuild the exception; the base constructor restores the message and
        /// inner exception.
        /// </summary>
        protected NotUniqueIdException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
