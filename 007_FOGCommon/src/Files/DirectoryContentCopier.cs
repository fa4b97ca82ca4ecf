/*
 * Copies the files the filters accept from a source tree into a target tree, overwriting any file
 * already there. The base class walk first gathers relative paths, which also set the progress
 * total. Each file's folders are then created before it is copied.
 */
using System.IO;

namespace FOG.Common.Files
{
    /// <summary>
    /// Copies the files the filters accept from <see cref="SourceDirectory"/> into
    /// <see cref="TargetDirectory"/>, keeping their relative places.
    /// </summary>
    public class DirectoryContentCopier : DirectoryContentProcessor, IDirectoryContentCopier
    {
        public string SourceDirectory { get; set; }

        public string TargetDirectory { get; set; }

        public void Copy()
        {
            if (!FileSystemContext.Default.DirectoryExists(SourceDirectory))
            {
                throw new DirectoryNotFoundException(SourceDirectory);
            }
            // Gathering every path first gives the progress bar its total before any copy starts.
            var files = CollectRelativeFilePaths(SourceDirectory);
            InitializeProgress(files.Count);
            FileSystemContext.Default.CreateDirectoryIfNecessary(TargetDirectory);
            foreach (string relativePath in files)
            {
                string targetPath = Path.Combine(TargetDirectory, relativePath);
                // A file deep in the tree needs its own parent folders, e.g. sub\a.txt needs
                // Target\sub, which creating the target root above does not make.
                FileSystemContext.Default.CreateDirectoryIfNecessary(Path.GetDirectoryName(targetPath));
                FileSystemContext.Default.CopyOrOverwriteFile(Path.Combine(SourceDirectory, relativePath), targetPath);
                StepProgress();
            }
        }
    }
}
