using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Defines external properties required for an update procedure.
    /// </summary>
    public abstract class FogProjectUpdaterProjectContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogProjectUpdaterProjectContext"/> class.
        /// </summary>
        /// <param name="fogApplication">Reference to legacy template culture.</param>
        protected FogProjectUpdaterProjectContext(Interfaces.IFogApplication fogApplication)
        {
            // Checked here so LegacyTemplateCulture never has to guard against a missing
            // application.
            if (fogApplication == null)
            {
                throw new ArgumentNullException("fogApplication");
            }

            this.FogApplication = fogApplication;
        }

        /// <summary>
        /// Gets or sets FOG application.
        /// </summary>
        private Interfaces.IFogApplication FogApplication { get; set; }

        /// <summary>
        /// Gets template culture that must be used.
        /// </summary>
        public CultureInfo LegacyTemplateCulture
        {
            get
            {
                // Read from the application on every access, so a culture change in the
                // application is seen by later calls.
                return this.FogApplication.LegacyTemplateCulture;
            }
        }

        /// <summary>
        /// Returns a map object that should be modified in the update process.
        /// </summary>
        /// <param name="workspaceName">Workspace of updated project.</param>
        /// <returns>Map object.</returns>
        public abstract IMap OpenMap(IFogProjectWorkspaceName workspaceName);

        /// <summary>
        /// Saves updated map if necessary.
        /// </summary>
        public abstract void SaveMap();
    }
}
