using System.IO;
using System.Linq;

namespace FOG.Common.Files
{
    /// <summary>
    /// Deletes the files the filters accept in <see cref="TargetDirectory"/> and, with
    /// <see cref="IsRecursive"/>, the accepted subdirectories and what they hold.
    /// </summary>
    public class DirectoryContentDeleter : DirectoryContentProcessor, IDirectoryContentDeleter
    {
        public string TargetDirectory { get; set; }

        public bool IsRecursive { get; set; }

        public void Delete()
        {
            if (!FileSystemContext.Default.DirectoryExists(TargetDirectory))
            {
                throw new DirectoryNotFoundException(TargetDirectory);
            }
            var root = new RelativeDirectory(TargetDirectory, string.Empty);
            var subdirectories = IsRecursive ? GetSubdirectories(root).ToList() : new System.Collections.Generic.List<RelativeDirectory>();
            InitializeProgress(subdirectories.Count + 1);
            DeleteFiles(root);
            StepProgress();
            foreach (RelativeDirectory subdirectory in subdirectories)
            {
                DeleteDirectoryContent(subdirectory);
                StepProgress();
            }
        }

        /// <summary>
        /// Deletes the files of the directory and its subdirectories, then the directory itself
        /// when nothing is left in it.
        /// </summary>
        protected virtual void DeleteDirectoryContent(RelativeDirectory targetDirectory)
        {
            DeleteFiles(targetDirectory);
            foreach (RelativeDirectory subdirectory in GetSubdirectories(targetDirectory).ToList())
            {
                DeleteDirectoryContent(subdirectory);
            }
            if (!Directory.EnumerateFileSystemEntries(targetDirectory.AbsolutePath).Any())
            {
                FileSystemContext.Default.DeleteDirectory(targetDirectory.AbsolutePath, false);
            }
        }

        private void DeleteFiles(RelativeDirectory directory)
        {
            foreach (string filePath in Directory.GetFiles(directory.AbsolutePath))
            {
                if (AcceptsFile(filePath))
                {
                    FileSystemContext.Default.MakeFileWritable(filePath);
                    FileSystemContext.Default.DeleteFile(filePath);
                }
            }
        }
    }
}
