using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Updater for the project saved in an internal (result of calling of <c>IFogApplication.SaveAs()</c> or <c>ProjectClient.ProjectCommand</c>) format after loading it in FOG application.
    /// </summary>
    public class InternalProjectUpdaterProjectContext : FogProjectUpdaterProjectContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalProjectUpdaterProjectContext"/> class.
        /// </summary>
        /// <param name="fogApplication">Reference to legacy template culture.</param>
        public InternalProjectUpdaterProjectContext(IFogApplication fogApplication) : base(fogApplication)
        {
        }

        /// <summary>
        /// Gets the interface for communication with FOG.
        /// </summary>
        public ApplicationContext Context { get; set; }

        /// <summary>
        /// Returns a map object that should be modified in the update process.
        /// </summary>
        /// <param name="workspaceName">Workspace of updated project.</param>
        /// <returns>Map object.</returns>
        public override IMap OpenMap(IFogProjectWorkspaceName workspaceName)
        {
            // Use internal map that is already opened in ArcMap.
            return this.Context.FocusMap; 
        }

        /// <summary>
        /// Saves the document opened in ArcMap.
        /// </summary>
        public override void SaveMap()
        {
            // Saves the currently opened ArcMap document in place.
            this.Context.Application.SaveDocument(null);
        }
    }
}
