using System;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Provides filtering of dirctories and files on repository update
    /// </summary>
    public abstract class FogProjectFileFilter
    {
        /// <summary>
        /// Extensions of lock and free-list files that subclasses may filter out.
        /// </summary>
        protected const string LOCK_EXTENSION = ".lock";
        protected const string FREE_LIST_EXTENSION = ".freelist";
        public FogInvariantRepositoryDescription RepositoryLayout { get; set; }

        /// <summary>
        /// Gets the file path filtering delegate
        /// </summary>
        /// <returns></returns>
        public abstract Predicate<string> GetFilePathFilter();

        /// <summary>
        /// Gets the relative directory path filtering delegate
        /// </summary>
        /// <returns></returns>
        public Predicate<string> GetRelativeDirectoryPathFilter()
        {
            // Leading and trailing separators are stripped, then the path is matched by prefix
            // ignoring case, so "\\Gdb\\x" and "GdbOld" both match "Gdb".
            return (filePath) => filePath.Trim('\\').Trim('/').StartsWith(
                RepositoryLayout.GdbModelFolderName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
