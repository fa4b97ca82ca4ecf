using System;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This exception type refers to when the system encounter a non-critical problem on project management.
    /// </summary>
    public class FogProjectManagementWarningException : Exception
    {
        /// <summary>
        /// This method initializes an instance of <see cref="FogProjectManagementWarningException"/>.
        /// </summary>
        /// <param name="message"></param>
        public FogProjectManagementWarningException(string message) : base(message) {}
    }
}
