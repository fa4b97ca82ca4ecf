/*
 * Exception for invalid data. Its constructors take a plain message, a composite format string, a
 * wrapped inner exception, or serialization data.
 */
using System;
using System.Runtime.Serialization;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Invalid data found
    /// </summary>
    public class FogValidationException : Exception
    {
        public FogValidationException(string message) : base(message) { }

        /// <summary>
        /// string.Format uses the current culture. A format string whose placeholders have no
        /// matching parameters throws FormatException before this exception is built.
        /// </summary>
        public FogValidationException(string format, params object[] parameters)
            : base(string.Format(format, parameters))
        { 
        }

        public FogValidationException(string message, Exception innerEx) : base(message, innerEx) { }

        protected FogValidationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
