/*
 * Builds the path of the metadata XML file, which sits in the directory that contains the
 * workspace. The file name comes from a repository description that is created on first use and
 * then reused.
 */
using System.IO;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    // This class is used for getting filenames of a project aspect

    public class FogMetadataFileLocator {
        private FogInvariantRepositoryDescription m_repositoryDescription;
        #region Private methods

        private FogInvariantRepositoryDescription RepositoryDescription {
            get {
                if (m_repositoryDescription == null) {
                    m_repositoryDescription = new FogInvariantRepositoryDescription();
                }
                return m_repositoryDescription;
            }
        }
        #endregion
        #region Public methods

        public string GetMetadataFilePath(IFogProjectWorkspaceName workspaceName) {
            return GetMetadataFilePath(workspaceName.Workspace.PathName);
        }

        /// <summary>
        /// The project directory is the parent of the workspace path, so a workspace at dir\w.gdb
        /// gives dir. DirectoryNotFoundException is thrown when there is no parent or the parent
        /// does not exist.
        /// </summary>
        public string GetMetadataFilePath(string workspacePath) {
            string projectPath = Path.GetDirectoryName(workspacePath);
            if (string.IsNullOrEmpty(projectPath) || !Directory.Exists(projectPath)) {
                throw new DirectoryNotFoundException(projectPath ?? string.Empty);
            }

            return Path.Combine(projectPath, RepositoryDescription.MetadataXmlFileName);
        }
        #endregion
    }


}
