/*
 * Defines QuickProcessingException with the usual set of constructors, including the protected one
 * used when a serialized instance is read back.
 */
using System;
using System.Runtime.Serialization;

namespace FOG.Common.Utilities.Quick
{
    [Serializable]
    public class QuickProcessingException : Exception
    {
        public QuickProcessingException()
        {
        }

        public QuickProcessingException(string message)
            : base(message)
        {
        }

        public QuickProcessingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Together with the Serializable attribute, this lets the exception be restored from
        /// SerializationInfo.
        /// </summary>
        protected QuickProcessingException(SerializationInfo info,
                                           StreamingContext context)
            : base(info, context)
        {
        }
    }
}
