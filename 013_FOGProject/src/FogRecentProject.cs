using System.IO;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Read the file information into a new class for persistence
    /// </summary>
    internal class FogRecentProject : IFogRecentProject
    {               
        public FogRecentProject(string mxdFilePath)
        {
            MxdFilePath = mxdFilePath;
        }

        /// <summary>
        /// Get the name of the folder where mxd file is provided
        /// </summary>
        public string Name
        {
            get
            {
                // A missing file has no folder to read, so the file name without extension is
                // shown instead.
                if (!Exists)
                    return Path.GetFileNameWithoutExtension(MxdFilePath);

                var fileInfo = new FileInfo(MxdFilePath);
                var dirInfo = fileInfo.Directory;
                if (dirInfo == null)
                    return Path.GetFileNameWithoutExtension(MxdFilePath);

                // An existing project is named after the folder holding its mxd, not the mxd file
                // itself.
                return dirInfo.Name;
            }
        }

        /// <summary>
        /// Get file path of given mxd file
        /// </summary>
        public string MxdFilePath { get; }

        /// <summary>
        /// Get available status of provided mxd file is exists on not
        /// </summary>
        public bool Exists
        {
            // Checked on every read, so the result can change while the object is kept.
            get { return FileSystemContext.Default.FileExists(MxdFilePath); }
        }
    }
}
