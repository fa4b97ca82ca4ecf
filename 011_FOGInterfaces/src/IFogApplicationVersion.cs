using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Version details and update checks for the application.
    /// </summary>
    public interface IFogApplicationVersion
    {
        /// <summary>
        /// Looks for a newer release of the application.
        /// </summary>
        void CheckForApplicationUpdates();

        /// <summary>
        /// Version of the application
        /// </summary>
        System.Version ApplicationVersion { get; }

        /// <summary>
        /// Actual version of the application with build numbers, etc.
        /// </summary>
        Version FullApplicationVersion { get; }

        /// <summary>
        /// Release name shown for the main version line.
        /// </summary>
        string MainApplicationReleaseVersionName { get; }

        /// <summary>
        /// Minimum version of the Arc Map that can be used with this application
        /// </summary>
        System.Version ArcMapVersion { get; }

        /// <summary>Shows if all projects should be validated for strict trunk version.</summary>
        bool IsStrictProjectVersionValidation { get; }
    }
}
