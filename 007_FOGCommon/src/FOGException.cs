using System;
using System.Runtime.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// An error of the program whose message can be shown to the user as it is.
    /// </summary>
    [Serializable]
    public class FOGException : Exception
    {
        public FOGException()
        {
        }

        public FOGException(string message) : base(message)
        {
        }

        public FOGException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// <paramref name="logged"/> tells that the error has already been written to the log.
        /// </summary>
        public FOGException(string message, Exception innerException, bool logged) : base(message, innerException)
        {
            Logged = logged;
        }

        protected FOGException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// True when the error has already been written to the log.
        /// </summary>
        public bool Logged { get; private set; }
    }
}
