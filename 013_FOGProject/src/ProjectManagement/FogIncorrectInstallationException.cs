using System;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// The exception that is thrown when the FOG project is installed incorrectly.
    /// </summary>
    public class FogIncorrectInstallationException : Exception
    {
        public FogIncorrectInstallationException(string message) : base(message)
        { }

        /// <summary>
        /// Keeps the causing error as InnerException, so its own stack trace remains available.
        /// </summary>
        public FogIncorrectInstallationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
