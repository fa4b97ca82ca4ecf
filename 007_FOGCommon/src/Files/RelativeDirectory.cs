using System.IO;

namespace FOG.Common.Files
{
    /// <summary>
    /// A directory under a root, known by its absolute path and by its path relative to the root
    /// (empty for the root itself).
    /// </summary>
    public class RelativeDirectory
    {
        public RelativeDirectory(string rootPath, string relativePath)
        {
            RootPath = rootPath;
            RelativePath = relativePath ?? string.Empty;
        }

        public string RootPath { get; private set; }

        public string RelativePath { get; private set; }

        public string AbsolutePath
        {
            get { return RelativePath.Length == 0 ? RootPath : Path.Combine(RootPath, RelativePath); }
        }

        /// <summary>
        /// The directory of that name inside this one.
        /// </summary>
        public RelativeDirectory GetSubdirectory(string name)
        {
            return new RelativeDirectory(RootPath, RelativePath.Length == 0 ? name : Path.Combine(RelativePath, name));
        }

        public override string ToString()
        {
            return AbsolutePath;
        }
    }
}
