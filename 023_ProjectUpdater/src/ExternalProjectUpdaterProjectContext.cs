/*
 * Supplies the map document for an external project update. OpenMap finds map documents beside the
 * workspace, opens the first one and keeps it, and SaveMap later saves and closes that same
 * document.
 */
using System;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update;
using ProjectUpdater.Properties;

namespace ProjectUpdater
{
    public class ExternalProjectUpdaterProjectContext : FogProjectUpdaterProjectContext
    {
        private IMapDocument m_mapDocument;

        public ExternalProjectUpdaterProjectContext(IFogApplication fogApplication)
            : base(fogApplication)
        {
        }

        public override IMap OpenMap(IFogProjectWorkspaceName workspaceName)
        {
            // Example: for a workspace at C:\proj\data.gdb, C:\proj is searched without subfolders
            // for *.mxd, and the first file returned is opened.
            string[] mapFileName = GetMapFilesForTargetDataset(workspaceName);
            if (mapFileName == null || mapFileName.Length == 0)
                throw new FogValidationException(Resources.CAN_T_FIND_MAP_DOCUMENT_TO_UPDATE);
            m_mapDocument = new MapDocumentClass();
            m_mapDocument.Open(mapFileName.First(), "");
            // Only the document's first map, at index 0, is returned.
            return m_mapDocument.get_Map(0);
        }

        private string[] GetMapFilesForTargetDataset(IFogProjectWorkspaceName workspaceName)
        {
            string workspaceFileName = workspaceName.Workspace.PathName;
            string workspaceDir = Path.GetDirectoryName(workspaceFileName);
            // GetDirectoryName gives null for a root path, so a workspace at a drive root is
            // rejected.
            if (string.IsNullOrEmpty(workspaceDir))
                throw new InvalidOperationException("Can't locate parent directory for target workspace");
            return FileSystemContext.Default.GetFilesFromDirectory(workspaceDir, "*.mxd", SearchOption.TopDirectoryOnly);
        }

        public override void SaveMap()
        {
            // Does nothing if OpenMap never ran.
            if (m_mapDocument != null)
            {
                m_mapDocument.Save(true, true);
                m_mapDocument.Close();
            }
        }
    }
}
