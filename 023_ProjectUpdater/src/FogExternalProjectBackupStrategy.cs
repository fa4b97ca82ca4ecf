/*
 * Backs up the folder holding the workspace, passing the workspace path's parent directory to the
 * inherited DoBackup.
 */
using System.IO;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Backup;

namespace ProjectUpdater
{
    class FogExternalProjectBackupStrategy : FogProjectBackupStrategy
    {
        public void Backup(string workspacePath, IFogProgressBar progressBar)
        {
            string workspaceDirectory = Path.GetDirectoryName(workspacePath);
            DoBackup(workspaceDirectory, progressBar);
        }
    }
}
