using System;
using System.Runtime.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// An error in building or assigning catchments whose message can be shown to the user.
    /// </summary>
    [Serializable]
    public class FogCatchmentException : FOGException
    {
        public FogCatchmentException(string message) : base(message)
        {
        }

        public FogCatchmentException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected FogCatchmentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// The user canceled what was asked of him (a dialog or a choice), so the work stops.
    /// </summary>
    [Serializable]
    public class UserCanceledException : FOGException
    {
        public UserCanceledException() : base(Properties.Resources.USER_CANCELED)
        {
        }

        public UserCanceledException(string message) : base(message)
        {
        }

        protected UserCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
