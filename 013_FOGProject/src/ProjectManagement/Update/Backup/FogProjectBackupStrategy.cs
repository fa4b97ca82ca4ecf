/*
 * Backs up a project directory into a timestamped zip archive placed beside it, then checks the
 * archive by unpacking it and comparing the result. DoBackup copies the filtered project into a
 * fresh temporary folder and picks an unused archive name. It compresses the copy to that name,
 * then unpacks the archive into a second temporary folder and validates it against the source
 * under the same BackupFilesFilter. BackupFilesFilter must be set before DoBackup runs. The
 * factory methods are virtual, so subclasses can substitute the copier, compressor, decompressor
 * and validator.
 */
using System;
using System.IO;
using System.Threading;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Files;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update.Backup
{
    public abstract class FogProjectBackupStrategy
    {
        private const string BACKUP_EXTENSION = ".bak";
        /// <summary>
        /// Argument 0 is the project folder name and argument 1 a DateTime. For a folder named Proj
        /// the result is Proj_ followed by the four-digit year, month, day, hour, minute and second
        /// with no separators, then .bak.
        /// </summary>
        protected const string BACKUP_FILE_TEMPLATE = "{0}_{1:yyyy}{1:MM}{1:dd}{1:HH}{1:mm}{1:ss}" + BACKUP_EXTENSION;

        public FogProjectFileFilter BackupFilesFilter { get; set; }

        /// <summary>
        /// Returns the full path of the written archive. The argument checks run before the try, so
        /// they surface unwrapped. Any failure inside the stages is rethrown as
        /// FogValidationException with the original as its inner exception. The temporary copy
        /// folder is removed whether or not the backup succeeds.
        /// </summary>
        protected string DoBackup(string projectPath, IFogProgressBar progressBar)
        {
            if (string.IsNullOrEmpty(projectPath))
            {
                throw new ArgumentNullException("projectPath");
            }
            if (BackupFilesFilter == null)
            {
                throw new InvalidOperationException("BackupFilesFilter is not initialized");
            }

            string backupTempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                // Three shares, one each for copy, compress and validate; each CreateShareCoverer
                // below takes the next share in that order.
                progressBar.PrepareSimpleTaskSharing(3);

                using (IFogProgressBar copyProgressBar = progressBar.CreateShareCoverer())
                {
                    IDirectoryContentCopier directoryCopier = CreateDirectoryContentCopier(projectPath, backupTempPath, copyProgressBar);
                    directoryCopier.Copy();
                }

                string backupProjectPath = ConstructUniqueBackupProjectPath(projectPath);

                using (IFogProgressBar compressProgressBar = progressBar.CreateShareCoverer())
                {
                    IZipFileCompressor compressor = CreateZipCompressor(compressProgressBar);
                    compressor.CompressTo(backupTempPath, backupProjectPath);
                }
                using (IFogProgressBar validateProgressBar = progressBar.CreateShareCoverer())
                {
                    // Validation unpacks the archive just written, so an unreadable or incomplete
                    // zip fails the backup before its path is returned.
                    ValidateCompressedDirectory(backupProjectPath, projectPath, validateProgressBar);
                }

                return backupProjectPath;
            }
            catch(Exception e)
            {
                throw new FogValidationException(e.Message, e);
            }
            finally
            {
                if (FileSystemContext.Default.DirectoryExists(backupTempPath))
                {
                    FileSystemContext.Default.DeleteDirectory(backupTempPath, true);
                }
            }
        }

        protected virtual IDirectoryContentCopier CreateDirectoryContentCopier(string sourcePath, string targetPath, IFogProgressBar progressBar)
        {
            return new DirectoryContentCopier
                       {
                           FileFilter = BackupFilesFilter.GetFilePathFilter(),
                           RelativeDirectoryFilter = BackupFilesFilter.GetRelativeDirectoryPathFilter(),
                           ProgressBar = progressBar,
                           SourceDirectory = sourcePath,
                           TargetDirectory = targetPath
                       };
        }

        protected virtual IZipFileCompressor CreateZipCompressor(IFogProgressBar progressBar)
        {
            return new IonicZipFileCompressor { ProgressBar = progressBar };
        }

        /// <summary>
        /// The archive goes into the parent of the project folder. Up to 100 names are tried, the
        /// first at the current time and each later one a further second ahead. After each name
        /// already taken by a file or directory, the method sleeps one second. Example: if the name
        /// for now is taken, the second try uses now plus one second. If all 100 names are taken,
        /// an exception is thrown.
        /// </summary>
        private string ConstructUniqueBackupProjectPath(string projectPath)
        {
            string projectPathDir = Path.GetDirectoryName(projectPath);
            // GetDirectoryName yields null for a root path, so a project sitting at a drive root
            // cannot be backed up.
            if (projectPathDir == null)
            {
                throw new ArgumentOutOfRangeException("Model is located in disk root - not allowed", "progressPath");
            }
            string projectFileName = Path.GetFileName(projectPath);
            DateTime now = DateTime.Now;
            for (int i = 0; i < 100; i++)
            {
                DateTime date = (i == 0 ? now : now.AddSeconds(i));
                string backupFileName = string.Format(BACKUP_FILE_TEMPLATE, projectFileName, date);
                string backupFilePath = Path.Combine(projectPathDir, backupFileName);

                if (!FileSystemContext.Default.DirectoryExists(backupFilePath) && !FileSystemContext.Default.FileExists(backupFilePath))
                {
                    return backupFilePath;
                }
                Thread.Sleep(1000);
            }
            throw new Exception("Can't find vacate path for a backup");
        }

        /// <summary>
        /// Unpacks the archive into its own temporary folder and compares that tree with the source
        /// directory under the file and directory filters used when copying. The temporary folder
        /// is deleted in the finally block even when unpacking or validation throws.
        /// </summary>
        protected void ValidateCompressedDirectory(string compressedFilePath, string sourceDirectoryPath, IFogProgressBar progressBar)
        {
            string backupTempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                FileSystemContext.Default.CreateDirectoryIfNecessary(backupTempPath);

                IZipFileDecompressor decompressor = CreateZipDecompressor();
                decompressor.Uncompress(compressedFilePath, backupTempPath);

                IDirectoryContentValidator validator = CreateDirectoryValidator(sourceDirectoryPath, backupTempPath);
                validator.ProgressBar = progressBar;
                validator.FileFilter = BackupFilesFilter.GetFilePathFilter();
                validator.RelativeDirectoryFilter = BackupFilesFilter.GetRelativeDirectoryPathFilter();

                validator.ValidateDirectories();
            }
            finally
            {
                if (FileSystemContext.Default.DirectoryExists(backupTempPath))
                {
                    FileSystemContext.Default.DeleteDirectory(backupTempPath, true);
                }
            }
        }

        protected virtual IZipFileDecompressor CreateZipDecompressor()
        {
            return new IonicZipFileDecompressor();
        }

        protected virtual IDirectoryContentValidator CreateDirectoryValidator(string sourcePath, string targetPath)
        {
            return new DirectoryContentValidator { SourceDirectory = sourcePath, TargetDirectory = targetPath };
        }
    }
}
