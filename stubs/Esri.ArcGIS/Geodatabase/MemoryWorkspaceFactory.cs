// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryWorkspaceFactory).
using System;
using System.IO;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Opens and creates in-memory workspaces by path. Creating one also makes its file or folder on
    /// disk, so the program finds the path it created; a geodatabase factory also keeps the
    /// workspace's content there.
    /// </summary>
    public abstract class MemoryWorkspaceFactory : IWorkspaceFactory, IScratchWorkspaceFactory
    {
        private IWorkspace m_defaultScratch;

        protected abstract string Extension { get; }
        protected abstract bool IsFolder { get; }

        /// <summary>Whether the workspaces it creates and opens on disk keep their content there.</summary>
        internal virtual bool KeepsOnDisk => false;
        public abstract esriWorkspaceType WorkspaceType { get; }
        public abstract string get_WorkspaceDescription(bool plural);

        public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string fileName = string.IsNullOrEmpty(Extension) || Name.EndsWith(Extension, StringComparison.OrdinalIgnoreCase) ? Name : Name + Extension;
            string path = Path.Combine(parentDirectory ?? string.Empty, fileName);
            if (!string.IsNullOrEmpty(parentDirectory))
            {
                Directory.CreateDirectory(parentDirectory);
                if (IsFolder) Directory.CreateDirectory(path);
                else if (!File.Exists(path)) File.WriteAllBytes(path, new byte[0]);
            }
            var workspace = MemoryWorkspace.ForPath(path, WorkspaceType, this);
            return new WorkspaceNameClass { PathName = path, Workspace = workspace, WorkspaceFactoryProgID = GetType().Name };
        }

        public IWorkspace Open(IPropertySet ConnectionProperties, int hWnd)
        {
            object database = null;
            foreach (var key in new[] { "DATABASE", "PATH", "INSTANCE" })
            {
                try { database = ConnectionProperties.GetProperty(key); break; }
                catch (ArgumentException) { }
            }
            return OpenFromFile(Convert.ToString(database), hWnd);
        }

        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!IsWorkspace(fileName))
                throw new System.Runtime.InteropServices.COMException("The workspace " + fileName + " does not exist.", unchecked((int)0x80040228));
            return MemoryWorkspace.ForPath(fileName, WorkspaceType, this);
        }

        public bool IsWorkspace(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
            // A factory takes no workspace of another kind: none with another extension than its own;
            // a folder factory without one (shapefiles, drawings) takes no file geodatabase folder.
            string extension = Path.GetExtension(path.TrimEnd(Path.DirectorySeparatorChar));
            if (string.IsNullOrEmpty(Extension) ? extension.Equals(".gdb", StringComparison.OrdinalIgnoreCase) : extension.Length > 0 && !extension.StartsWith(Extension, StringComparison.OrdinalIgnoreCase)) return false;
            if (MemoryWorkspace.IsKnown(fileName)) return true;
            return IsFolder ? Directory.Exists(path) : File.Exists(path);
        }

        public UID GetClassID()
        {
            return new UIDClass { Value = "{" + GetType().GUID.ToString().ToUpperInvariant() + "}" };
        }

        public bool ContainsWorkspace(string parentDirectory, IFileNames fileNames)
        {
            return Directory.Exists(parentDirectory);
        }

        public IWorkspace DefaultScratchWorkspace => m_defaultScratch ?? (m_defaultScratch = CreateNewScratchWorkspace());

        public IWorkspace CreateNewScratchWorkspace()
        {
            string path = Path.Combine(Path.GetTempPath(), "scratch_" + Guid.NewGuid().ToString("N") + Extension);
            return MemoryWorkspace.ForPath(path, WorkspaceType, this);
        }
    }
}
