/*
 * Exception for a failed project update, carrying either a default resource message, a caller's
 * message, or a message with the underlying cause.
 */
using System;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Abstract
{
    [Serializable]
    public class FogProjectUpdateCriticalException : Exception
    {
        /// <summary>
        /// With no arguments, the message is read from the resources string for an update that
        /// failed according to the log.
        /// </summary>
        public FogProjectUpdateCriticalException() : base(Resources.PROJECT_UPDATE_HAS_FAILED_ACCORDING_TO_LOG) { }

        public FogProjectUpdateCriticalException(string messsage) : base(messsage) { }

        public FogProjectUpdateCriticalException(string messsage, System.Exception innerException)
            : base(messsage, innerException) { }
    }
}
