using System;
using System.IO;
using System.Linq;

namespace FOG.Common.Files
{
    /// <summary>
    /// Checks that <see cref="TargetDirectory"/> holds every file the filters accept in
    /// <see cref="SourceDirectory"/>, at the same relative place and with the same content.
    /// </summary>
    public class DirectoryContentValidator : DirectoryContentProcessor, IDirectoryContentValidator
    {
        public string SourceDirectory { get; set; }

        public string TargetDirectory { get; set; }

        /// <summary>
        /// Throws <see cref="IOException"/> at the first file missing or differing.
        /// </summary>
        public void ValidateDirectories()
        {
            var files = CollectRelativeFilePaths(SourceDirectory);
            InitializeProgress(files.Count);
            foreach (string relativePath in files)
            {
                string sourcePath = Path.Combine(SourceDirectory, relativePath);
                string targetPath = Path.Combine(TargetDirectory, relativePath);
                if (!File.Exists(targetPath))
                {
                    throw new IOException(string.Format("File '{0}' is missing in '{1}'", relativePath, TargetDirectory));
                }
                if (!SameContent(sourcePath, targetPath))
                {
                    throw new IOException(string.Format("File '{0}' differs in '{1}'", relativePath, TargetDirectory));
                }
                StepProgress();
            }
        }

        private static bool SameContent(string firstPath, string secondPath)
        {
            var first = new FileInfo(firstPath);
            var second = new FileInfo(secondPath);
            if (first.Length != second.Length)
            {
                return false;
            }
            var hasher = new ShaHasher();
            return hasher.GetFileHash(firstPath).SequenceEqual(hasher.GetFileHash(secondPath));
        }
    }
}
