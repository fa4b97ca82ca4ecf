using System.IO;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Files;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// This class defines a custom directory content deleter where special
    /// behaviors are provided by the deletion of certain directories.
    /// </summary>
    public class DirectoryContentDeleterWithGeodatabases : DirectoryContentDeleter
    {
        private const string GEODATABASE_EXTENSION = ".gdb";
        private readonly IWorkspaceFactory m_geodatabaseWorkspaceFactory;

        public DirectoryContentDeleterWithGeodatabases()
        {
            m_geodatabaseWorkspaceFactory = WorkspaceFactoryContext.Default.GetOrCreateFileGdbWorkspaceFactory();
        }


        #region Overrides of DirectoryContentDeleter

        protected override void DeleteDirectoryContent(RelativeDirectory targetDirectory)
        {
            // A ".gdb" extension alone is not enough; the folder must also open as a file
            // geodatabase, otherwise it is deleted as ordinary files.
            if (!IsGeodatabaseDirectory(targetDirectory.AbsolutePath))
            {
                base.DeleteDirectoryContent(targetDirectory);
                return;
            }
            DeleteGeodatabase(targetDirectory.AbsolutePath);
        }


        private bool IsGeodatabaseDirectory(string path)
        {
            if (Path.GetExtension(path) != GEODATABASE_EXTENSION)
            {
                return false;
            }
            return m_geodatabaseWorkspaceFactory.IsWorkspace(path);
        }

        /// <summary>
        /// This method tries to delete a directory that stands as a geodatabase.
        /// </summary>
        /// <param name="path"></param>
        private void DeleteGeodatabase(string path)
        {
            // The workspace is opened through ArcObjects so its locks and contents are removed by
            // the geodatabase API, then the COM object is released.
            IWorkspace targetWorkspace = m_geodatabaseWorkspaceFactory.OpenFromFile(path, 0);
            GdbUtils.DeleteWorkspace(targetWorkspace);
            CommonUtils.ReleaseComObject(targetWorkspace);
        }
        #endregion
    }
}
