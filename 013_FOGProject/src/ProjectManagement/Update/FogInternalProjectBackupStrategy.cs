/*
 * Backs up a project by zipping its ProjectPath into a timestamped .bak file beside it, through
 * the base class.
 */
using FOG.Common;
using FOG.Common.Files;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
	public class FogInternalProjectBackupStrategy : FogProjectBackupStrategy
	{
		public void Backup(IFogProject project, IFogProgressBar progressBar)
		{
			string projectPath = project.ProjectPath;
			BackupProjectDirectory(projectPath, progressBar);
		}
	}
}
