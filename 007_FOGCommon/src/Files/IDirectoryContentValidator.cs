using System;
using FOG.Interfaces;

namespace FOG.Common.Files
{
    /// <summary>
    /// Checks that a directory holds the same files as another one.
    /// </summary>
    public interface IDirectoryContentValidator
    {
        IFogProgressBar ProgressBar { get; set; }

        Predicate<string> FileFilter { get; set; }

        Predicate<string> RelativeDirectoryFilter { get; set; }

        void ValidateDirectories();
    }
}
