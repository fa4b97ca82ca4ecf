/*
 * Zips a project directory into a uniquely named, timestamped backup in its parent directory and
 * reports progress through the given progress bar. BackupProjectDirectory sizes the progress bar
 * from the directory's total size in KB, picks a free target path, then hands both paths to the
 * compressor built by CreateZipCompressor, which subclasses may replace.
 */
using System;
using System.IO;
using System.Threading;

using FOG.Common;
using FOG.Common.Files;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
	public abstract class FogProjectBackupStrategy
	{
		private const string BACKUP_FILE_TEMPLATE = "{0}_{1:yyyy}{1:MM}{1:dd}{1:HH}{1:mm}{1:ss}.bak";

		protected void BackupProjectDirectory(string projectPath, IFogProgressBar progressBar)
		{
			string projectDirectoryName = Path.GetDirectoryName(projectPath);
			// A root path has no parent directory, so it is rejected.
			if (projectDirectoryName == null)
			{
				throw new ArgumentOutOfRangeException("projectPath", "Model is located in disk core - not allowed");
			}
			string projectName = Path.GetFileName(projectPath);
			string targetDirectory = ConstructUniqueBackupProjectPath(projectName, projectDirectoryName);
			progressBar.Initialize(string.Empty, FileSystemContext.Default.CalculateTotalSizeInKb(projectPath));
			IZipFileCompressor compressor = CreateZipCompressor(progressBar);
			compressor.CompressTo(projectPath, targetDirectory);
		}

		protected virtual IZipFileCompressor CreateZipCompressor(IFogProgressBar progressBar)
		{
			return new IonicZipFileCompressor
			       	{
			       		ProgressBar = progressBar
			       	};
		}

		private static string ConstructUniqueBackupProjectPath(string projectDirectoryName, string baseDirectory)
		{
			DateTime now = DateTime.Now;
			// Tries up to 100 names, each one second later than the last (now, now+1s, now+2s,
			// ...), and sleeps a second after every name already taken by a file or directory; if
			// all are taken it throws.
			for (int i = 0; i < 100; i++)
			{
				DateTime currentTimeSpan = i == 0 ? now : now.AddSeconds(i);
				string backupPath = string.Format(BACKUP_FILE_TEMPLATE,
				                                  projectDirectoryName, currentTimeSpan);
				string dir = Path.Combine(baseDirectory, backupPath);
				if (!FileSystemContext.Default.DirectoryExists(dir) &&
				    !FileSystemContext.Default.FileExists(dir))
				{
					return dir;
				}
				Thread.Sleep(1000);
			}
			// Here if something went wrong...
			throw new Exception("Can't find vacate path for a backup");
		}
	}
}
