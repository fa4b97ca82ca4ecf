using System;
using System.Collections.Generic;
using System.IO;
using FOG.Common;
using FOG.Interfaces;
using log4net;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class enables the methodology to interact with The file system.
    /// </summary>
    public class FogWorkspaceFileSystem : IFogFileSystem
    {
        public FogWorkspaceFileSystem(IFogConfigurationManager configurationManager)
        {
            ConfigurationManager = configurationManager;
        }

        /// <summary>
        /// This property returns the configuration manager used by the class.
        /// </summary>
        public IFogConfigurationManager ConfigurationManager { get; private set; }

        /// <summary>
        /// This private property returns the repository description.
        /// </summary>
        private IFogInvariantRepositoryDescription RepositoryDescription
        {
            get { return ConfigurationManager.RepositoryDescription; }
        }

        /// <summary>
        /// This method creates a directory if necessary and records every subdirectory it creates.
        /// </summary>
        private void CreateDirectoryIfNecessary(string path)
        {
            try
            {
                // Each subfolder actually created is recorded so UndoDirectoryCreation can remove
                // only what this instance made.
                FileSystemContext.Default.CreateDirectoryIfNecessary(path, OnSubdirectoryCreated);
            }
            catch(Exception exception)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(string.Format(Resources.UNABLE_TO_CREATE_FOLDER, path), exception);
            }
        }

        /// <summary>
        /// This method subscribes a directory creation to this object's items.
        /// </summary>
        /// <param name="directoryFullPath">The path.</param>
        private void OnSubdirectoryCreated(string directoryFullPath)
        {
            m_createdFolders.Add(directoryFullPath);
        }

        /// <summary>
        /// This method creates the model geodatabase directory at the selected root location.
        /// </summary>
        /// <param name="rootLocation"></param>
        public DirectoryInfo CreateNewModelDatabaseDirectory(string rootLocation)
        {
            // The model folder name comes from the repository description; the root is not checked
            // here.
            string modelDirectoryPath = Path.Combine(rootLocation, RepositoryDescription.GdbModelFolderName);
            CreateDirectoryIfNecessary(modelDirectoryPath);
            return new DirectoryInfo(modelDirectoryPath);
        }

        /// <summary>
        /// This method determines if The directory structure of the project is consistent.
        /// </summary>
        /// <param name="mxdFilePath"></param>
        public bool IsProjectDirectoryStructureConsistent(string mxdFilePath)
        {
            try
            {
                FileInfo mxdFileInfo = new FileInfo(mxdFilePath);
                if (mxdFileInfo.Exists)
                {
                    DirectoryInfo mxdDirectory = mxdFileInfo.Directory;
                    if (mxdDirectory != null)
                    {
                        // A project is consistent only when the MXD exists, a model folder sits
                        // beside it, and the metadata XML file exists.
                        if (RepositoryDescription.GdbModelFolderName != null)
                        {
                            var modelFolders = mxdDirectory.GetDirectories(RepositoryDescription.GdbModelFolderName);
                            if (modelFolders.Length > 0)
                            {
                                string metadataXmlFile = Path.Combine(mxdDirectory.FullName,
                                                                      RepositoryDescription.MetadataXmlFileName);
                                return FileSystemContext.Default.FileExists(metadataXmlFile);
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                // Any error while reading the file system, such as a bad path or access denied,
                // counts as inconsistent.
                return false;
            }
        }

        public bool IsComputationFolderConsistent(DirectoryInfo rootFolder)
        {
            if (rootFolder == null || !rootFolder.Exists)
            {
                return false;
            }
            return true;
        }
        private readonly List<string> m_createdFolders = new List<string>();

        /// <summary>
        /// This method removes existing created folders.
        /// </summary>
        public void UndoDirectoryCreation()
        {
            // Deletes in reverse order of creation so nested folders go before their parents.
            for (int count = m_createdFolders.Count - 1; count >= 0; count--)
            {
                FileSystemContext.Default.DeleteDirectory(m_createdFolders[count], true);
            }

            m_createdFolders.Clear();
        }

        /// <summary>
        /// Accepts the directory creation.
        /// </summary>
        public void AcceptDirectoryCreation()
        {
            // Forgets the recorded folders so a later undo leaves them in place.
            m_createdFolders.Clear();
        }
    }
}
