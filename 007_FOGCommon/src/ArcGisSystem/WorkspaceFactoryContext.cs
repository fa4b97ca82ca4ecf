using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.ArcGisSystem
{
    /// <summary>
    /// Keeps one workspace factory of each kind for the session, created on first use.
    /// </summary>
    public class WorkspaceFactoryContext
    {
        private static readonly WorkspaceFactoryContext s_default = new WorkspaceFactoryContext();

        private IScratchWorkspaceFactory m_scratchWorkspaceFactory;
        private IWorkspaceFactory m_fileGdbWorkspaceFactory;

        public static WorkspaceFactoryContext Default
        {
            get { return s_default; }
        }

        /// <summary>
        /// Factory of scratch workspaces (file geodatabases in the temporary folder).
        /// </summary>
        public IScratchWorkspaceFactory GetOrCreateScratchWorkspaceFactory()
        {
            return m_scratchWorkspaceFactory ?? (m_scratchWorkspaceFactory = new FileGDBScratchWorkspaceFactoryClass());
        }

        public IWorkspaceFactory GetOrCreateFileGdbWorkspaceFactory()
        {
            return m_fileGdbWorkspaceFactory ?? (m_fileGdbWorkspaceFactory = new FileGDBWorkspaceFactoryClass());
        }
    }
}
