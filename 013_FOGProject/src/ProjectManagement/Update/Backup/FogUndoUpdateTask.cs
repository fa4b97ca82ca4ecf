/*
 * Restores a project directory from a zip backup: filtered project content is deleted, then the
 * archive is unpacked into the same directory. Execute runs the restore with an ArcMap status-bar
 * progress bar split into two shares, one per step. ExecuteForTest runs it with a dummy bar.
 * ProjectPath, BackupProjectPath and BackupFilesFilter must be set before either call.
 */
using System;

using System.Threading;

using FOG.Common;
using FOG.Common.Files;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Abstract;

namespace FOG.Project.ProjectManagement.Update.Backup
{
    /// <summary>
    /// Encapsulate task for undo project update.
    /// </summary>
    class FogUndoUpdateTask
    {
        public string ProjectPath { get; set; }
        public string BackupProjectPath { get; set; }
        public FogProjectFileFilter BackupFilesFilter { get; set; }

        /// <summary>
        /// Perform required actions. Restore project from backup.
        /// </summary>
        /// <param name="context">FOG application context</param>
        public void Execute(ApplicationContext context)
        {
            Thread.Sleep(1000);
            // Only FogProjectUpdateCriticalException reaches the caller. Every other exception,
            // including the missing-file and missing-directory checks in RestoreProjectFromBackup,
            // is only written to the console.
            try
            {
                using (IFogProgressBar progressBar = new ArcMapStatusBarProgressBar(context.Application.StatusBar))
                {
                    RestoreProjectFromBackup(progressBar);
                }
            }
            catch (FogProjectUpdateCriticalException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        internal void ExecuteForTest()
        {
            RestoreProjectFromBackup(new DummyProgressBar());
        }

        /// <summary>
        /// Both existence checks run before the try, so they are thrown as plain IO exceptions.
        /// Failures during deletion or unpacking become FogProjectUpdateCriticalException, with a
        /// localized message naming the backup path. Deletion runs first, so if unpacking then
        /// fails the project directory has already lost its filtered content.
        /// </summary>
        private void RestoreProjectFromBackup(IFogProgressBar progressBar)
        {
            if (!FileSystemContext.Default.FileExists(BackupProjectPath))
            {
                throw new System.IO.FileNotFoundException(BackupProjectPath);
            }
            if (!FileSystemContext.Default.DirectoryExists(ProjectPath))
            {
                throw new System.IO.DirectoryNotFoundException(ProjectPath);
            }
            progressBar.PrepareSimpleTaskSharing(2);
            try
            {
                using (IFogProgressBar deleteProgressBar = progressBar.CreateShareCoverer())
                {
                    IDirectoryContentDeleter deleter = CreateDirectoryContentDeleter(deleteProgressBar);
                    deleter.Delete();
                }

                using (IFogProgressBar unzipProgressBar = progressBar.CreateShareCoverer())
                {
                    IZipFileDecompressor decompressor = CreateDecompressor();

                    decompressor.Uncompress(BackupProjectPath, ProjectPath);
                }
            }
            catch (Exception ex)
            {
                throw new FogProjectUpdateCriticalException(
                    string.Format(Common.Properties.Resources.CANT_REVERSE_PROJECT_UPDATE_TEMPLATE, BackupProjectPath),
                    ex);
            }
        }

        protected virtual IZipFileDecompressor CreateDecompressor()
        {
            return new IonicZipFileDecompressor();
        }

        /// <summary>
        /// Deletes recursively under ProjectPath through the same filter the backup used, so files
        /// the filter rejects stay in place.
        /// </summary>
        protected virtual IDirectoryContentDeleter CreateDirectoryContentDeleter(IFogProgressBar progressBar)
        {
            return new DirectoryContentDeleterWithGeodatabases
            {
                FileFilter = BackupFilesFilter.GetFilePathFilter(),
                RelativeDirectoryFilter = BackupFilesFilter.GetRelativeDirectoryPathFilter(),
                IsRecursive = true,
                TargetDirectory = ProjectPath,
                ProgressBar = progressBar
            };
        }
    }
}
