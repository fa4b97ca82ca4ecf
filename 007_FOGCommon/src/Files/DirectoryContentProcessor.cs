using System;
using System.Collections.Generic;
using System.IO;
using FOG.Interfaces;

namespace FOG.Common.Files
{
    /// <summary>
    /// Walks the files of a directory tree. The files of the root are taken when
    /// <see cref="FileFilter"/> accepts their path; a subdirectory is entered only when
    /// <see cref="RelativeDirectoryFilter"/> accepts its path relative to the root, and then all
    /// the files under it that <see cref="FileFilter"/> accepts are taken. A missing filter
    /// accepts everything.
    /// </summary>
    public abstract class DirectoryContentProcessor
    {
        public Predicate<string> FileFilter { get; set; }

        public Predicate<string> RelativeDirectoryFilter { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        protected bool AcceptsFile(string filePath)
        {
            return FileFilter == null || FileFilter(filePath);
        }

        protected bool AcceptsDirectory(RelativeDirectory directory)
        {
            return RelativeDirectoryFilter == null || RelativeDirectoryFilter(directory.RelativePath);
        }

        /// <summary>
        /// The subdirectories of the directory that the filter accepts.
        /// </summary>
        protected IEnumerable<RelativeDirectory> GetSubdirectories(RelativeDirectory directory)
        {
            foreach (string path in Directory.GetDirectories(directory.AbsolutePath))
            {
                RelativeDirectory subdirectory = directory.GetSubdirectory(Path.GetFileName(path));
                if (directory.RelativePath.Length > 0 || AcceptsDirectory(subdirectory))
                {
                    yield return subdirectory;
                }
            }
        }

        /// <summary>
        /// The files the filters accept, with their paths relative to the root.
        /// </summary>
        protected List<string> CollectRelativeFilePaths(string rootPath)
        {
            var result = new List<string>();
            Collect(new RelativeDirectory(rootPath, string.Empty), result);
            return result;
        }

        private void Collect(RelativeDirectory directory, List<string> result)
        {
            foreach (string filePath in Directory.GetFiles(directory.AbsolutePath))
            {
                if (AcceptsFile(filePath))
                {
                    string name = Path.GetFileName(filePath);
                    result.Add(directory.RelativePath.Length == 0 ? name : Path.Combine(directory.RelativePath, name));
                }
            }
            foreach (RelativeDirectory subdirectory in GetSubdirectories(directory))
            {
                Collect(subdirectory, result);
            }
        }

        protected void InitializeProgress(int count)
        {
            if (ProgressBar != null)
            {
                ProgressBar.Initialize(ProgressBar.Message, count);
            }
        }

        protected void StepProgress()
        {
            if (ProgressBar != null)
            {
                ProgressBar.Step();
            }
        }
    }
}
