using System;

namespace FOG.Project.Objects.Object
{
    /// <summary>
    /// This exception is thrown when an object has no Id
    /// </summary>
    class FogObjectHasNoIdException : Exception
    {
        /// <summary>
        /// Wraps a lower-level failure so its cause stays available as InnerException.
        /// </summary>
        public FogObjectHasNoIdException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public FogObjectHasNoIdException(string message) : base(message)
        {
        }
    }
}
