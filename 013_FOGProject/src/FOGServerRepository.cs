using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;

namespace FOG.Project
{
    /// <summary>
    /// Implementation of IFOGServerRepository interface
    /// </summary>
    internal sealed class FOGServerRepository : IFOGServerRepository
    {
        #region IFOGServerRepository Members

        /// <summary>
        /// Gets the server repository.
        /// </summary>
        /// <value>The server dir.</value>
        public DirectoryInfo ServerDir => m_serverDir;

        /// <summary>
        /// Indicates the repository has workspace or not
        /// </summary>
        /// <value><c>true</c> in case of this type.</value>
        public bool IsWorkspace => true;

        /// <summary>
        /// Gets configuration manager.
        /// </summary>
        /// <value>The configuration manager.</value>
        public IFogConfigurationManager ConfigurationManager => m_configManager;

        /// <summary>
        /// Gets the file system class member.
        /// </summary>
        /// <value>The file system.</value>
        public IFogFileSystem FileSystem => m_fileSytem;

        /// <summary>
        /// Gets the state of available projects on Server side.
        /// </summary>
        public int ProjectsCount => m_serverWorkspace.Count;

        /// <summary>
        /// Gets or sets the current project on local side.
        /// Sets current project from server side by local project object.
        /// </summary>
        /// <value>The current project.</value>
        public IFogProject CurrentProject
        {
            // The setter does not keep the local object. It maps it to the server path and stores
            // the matching server project, which is null when none matches. A null value or an
            // exception leaves the current project unchanged.
            private set
            {
                try
                {
                    if (value != null)
                    {
                        var strServerProjectPath = GetServerPathFromLocalProject(value, string.Empty);
                        var serverProject = GetProject(strServerProjectPath);

                        m_currentProject = serverProject;
                    }
                }
                catch (Exception)
                {
                }
            }
            get => m_currentProject;
        }

        /// <summary>
        /// Opens the specified project object on server side
        /// </summary>
        /// <param name="project">The project.</param>
        public void OpenProject(IFogProject project)
        {
            CurrentProject = project;
        }

        /// <summary>
        /// Deletes the specified project object on server side
        /// </summary>
        /// <param name="project">The project.</param>
        public void DeleteProject(IFogProject project)
        {
            // The project deletes itself first; it is removed from the list only if that call does
            // not throw.
            project.DeleteProject();

            m_serverWorkspace.Remove(project);
        }

        /// <summary>
        /// Removes the project from project.
        /// </summary>
        /// <param name="project">The project.</param>
        public void RemoveProjectFromProjectList(IFogProject project)
        {
        }

        /// <summary>
        /// Check if specified project is located in server side or not
        /// by MXDFilePath. PossRibly this situation can not be true if user has 
        /// changed the Model Name
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>
        /// 	<c>true</c> if specified project object is in the list on server side; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(IFogProject project)
        {
            // Identity is the MXD path string, compared exactly, so a renamed model or a path
            // spelled differently does not match.
            return project != null && Contains(project.MxdFilePath);
        }

        /// <summary>
        /// Check if specified project path is exist on server side or not
        /// </summary>
        /// <param name="mxdFileName">Name of the MXD file.</param>
        /// <returns>
        /// 	<c>true</c> if specified path is in the list on server side; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(string mxdFileName)
        {
            try
            {
                for (var i = 0; i < m_serverWorkspace.Count; i++)
                {
                    if (m_serverWorkspace[i].MxdFilePath == mxdFileName)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance can upload project specified project object
        /// </summary>
        /// <param name="testProject">The project.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can upload project the specified project object; otherwise, <c>false</c>.
        /// </returns>
        public bool CanUploadProject(IFogProject testProject)
        {
            try
            {
                // Throws if no server counterpart exists; the catch then turns that into false.
                var currProject = GetProject(GetServerPathFromLocalProject(testProject, string.Empty));

                var testVersion = testProject.Metadata.Version;
                var currVersion = currProject.Metadata.Version;

                // Upload is allowed only when the local version is "Master" and the server one is
                // "Copy"; every other pair, including equal versions, gives false.
                return testVersion == "Master" &&
                       currVersion == "Copy";
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Gets the server project version
        /// </summary>
        /// <param name="testProject">The project.</param>
        /// <returns>Version on server side</returns>
        public string ServerProjectVersion(IFogProject testProject)
        {
            try
            {
                var currProject = GetProject(GetServerPathFromLocalProject(testProject, string.Empty));

                // Returns null both when the project is missing and when the lookup fails.
                return currProject.Metadata.Version;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Gets the project (IFogProject object) by index in internal list on server side
        /// </summary>
        /// <param name="index">The index.</param>
        public IFogProject GetProject(int index)
        {
            // An index out of range gives null rather than an exception.
            if (index > -1 && index < m_serverWorkspace.Count)
            {
                return m_serverWorkspace[index];
            }

            return null;
        }

        /// <summary>
        /// Gets the project index in list on server side by specified IFogProject object
        /// Identity is based on path to MXD model
        /// </summary>
        /// <param name="testProject">The project.</param>
        /// <returns>The index of the project on server side in internal list</returns>
        public int GetProjectIndex(IFogProject testProject)
        {
            // Throws on a null testProject, unlike Contains, which checks for null first.
            for (var i = 0; i < m_serverWorkspace.Count; i++)
            {
                if (m_serverWorkspace[i].MxdFilePath == testProject.MxdFilePath)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the project index in list on server side by specified MXD model path
        /// Identity is based on path to MXD model
        /// </summary>
        /// <param name="mxdFilePath">The MXD file path.</param>
        /// <returns>The index of the project on server side in internal list</returns>
        public int GetProjectIndex(string mxdFilePath)
        {
            for (var i = 0; i < m_serverWorkspace.Count; i++)
            {
                if (m_serverWorkspace[i].MxdFilePath == mxdFilePath)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the project by the specified MXD file path on server side
        /// Identity is based on path to MXD model
        /// </summary>
        /// <param name="mxdFilePath">The MXD file path.</param>
        /// <returns>The IFogProject object which corresponds to the MXD file path on server side in internal list or null if it is no exists</returns>
        public IFogProject GetProject(string mxdFilePath)
        {
            // Takes the first match only; duplicate paths in the list are never reported.
            return m_serverWorkspace.FirstOrDefault(t => t.MxdFilePath == mxdFilePath);
        }

        /// <summary>
        /// Reloads the workspace on server side by specified server directory.
        /// </summary>
        /// <param name="serverDir">The server dir.</param>
        /// <param name="workspacePath">The workspace path is the working local path to the
        /// the project which is opened on local side.
        /// It should be set as NULL in case if project isn't opened.</param>
        public bool ReloadServerWorkspace(DirectoryInfo serverDir, string workspacePath)
        {
            try
            {
                // The new directory and path are stored before validation; any failure below
                // resets both to null and returns false.
                m_serverDir = serverDir;
                m_workspacePath = workspacePath;

                // The server folder must exist and a workspace path must be given; otherwise
                // nothing loads and the state is cleared.
                if (m_serverDir != null && m_serverDir.Exists &&
                    !string.IsNullOrEmpty(m_workspacePath))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Old entries are dropped before the reload, so a failed scan leaves an empty
                    // list, not the previous one.
                    if (m_serverWorkspace.Count != 0)
                    {
                        m_serverWorkspace.Clear();
                        GC.Collect();
                    }

                    var cityFolders = m_fileSytem.GetAllCityFolders(ServerDir.FullName);

                    if (cityFolders != null)
                    {
                        var listModelsFullPath = new List<string>();

                        foreach (var directoryInfo in cityFolders)
                        {
                            var modelCatFolders = m_fileSytem.GetAllModelCatalogueFolders(directoryInfo);

                            if (modelCatFolders != null)
                            {
                                foreach (var dirModelCatalogue in modelCatFolders)
                                {
                                    // Layout is server\city\model catalogue\model, and each model
                                    // folder is expected to hold <folder name>.mxd. For example,
                                    // ...\Cat\Main gives ...\Cat\Main\Main.mxd.
                                    var allModels = m_fileSytem.GetSubFolders(dirModelCatalogue, string.Empty);

                                    if (allModels != null)
                                    {
                                        foreach (var dirModelName in allModels)
                                        {
                                            listModelsFullPath.Add(Path.Combine(dirModelName.FullName, dirModelName.Name + ".mxd"));
                                            // Reset on each model, so the wait cursor stays up
                                            // during a long scan.
                                            Cursor.Current = Cursors.WaitCursor;
                                        }
                                    }
                                }
                            }
                        }

                        if (listModelsFullPath.Count > 0)
                        {
                            var iProcess = new FOGProjectLoader(m_configManager, this, listModelsFullPath);

                            // Any result other than -1 is treated as a partial load: a warning is
                            // shown, but the method still returns true.
                            if (iProcess.StartProcess(Resources.SERVER_REPOSITORY_LOADING_SERVER_SIDE_PROJECTS) != -1)
                            {
                                CommonUtils.ShowWarningMessage(
                                    CommonUtils.GetWin32ApplicationWnd(m_configManager.Application.hWnd),
                                    Resources.NOT_ALL_PROJECTS_HAS_BEEN_LOADED);
                            }
                        }
                    }

                    return true;
                }
            }
            catch (Exception)
            {
            }

            m_serverDir = null;
            m_workspacePath = null;

            return false;
        }

        /// <summary>
        /// Loads the project by specified MXD model path on server side.
        /// This method is used by FOGProjectLoader
        /// </summary>
        /// <param name="mxdFilePath">The MXD model file path.</param>
        /// <exception cref="InconsistentProjectException">Project is incosistent</exception>
        /// <exception cref="FOGException">Project could not be created</exception>
        public void LoadProject(string mxdFilePath)
        {
            // LoadProject is called by the loader for each path; a project is added only after the
            // structure check and engine-type check both pass.
            var strFolder = Path.GetDirectoryName(mxdFilePath);

            if (!m_fileSytem.IsProjectDirectoryStructureConsistent(mxdFilePath))
            {
                throw new InconsistentProjectException(Resources.INCONSISTENT_PROJECT_FILE_STRUCTURE);
            }

            var fogMeta = new FogProjectMetadata(strFolder, m_configManager);
            var engineType = fogMeta.GetEngineTypeFromMetadata();

            // Metadata without a known engine type is rejected rather than added as an empty
            // project.
            if (engineType != ProjectTypes.Unknown)
            {
                m_serverWorkspace.Add(m_configManager.CreateProjectObject(engineType, mxdFilePath, fogMeta));
            }
            else
            {
                throw new FOGException(Resources.ERROR_CANT_CREATE_NEW_PROJECT);
            }
        }

        /// <summary>
        /// Determines whether specified project object exists on server side by file path
        /// </summary>
        /// <param name="testProject">The IFogProject object.</param>
        /// <param name="newModelName">New name of the model name.
        /// The name of the new model. Can be changed if user has changed the MODEL_NAME.</param>
        /// <returns>
        /// 	<c>true</c> if contains by the same path the specified project object and new model name; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>For example if user wants to check the file existence on Server side by new model name</remarks>
        public bool ContainsByTheSamePath(IFogProject testProject, string newModelName)
        {
            try
            {
                // newModelName renames the final folder and file, so this checks where a renamed
                // model would sit on the server.
                var serverProject = new FileInfo(GetServerPathFromLocalProject(testProject, newModelName));
                var serverModDir = serverProject.Directory;

                return m_fileSytem.IsProjectDirectoryStructureConsistent(serverModDir);
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Determines whether specified testProject1 and
        /// testProject2 are equal (GUIDs are the same) or not
        /// </summary>
        /// <param name="testProject1">The first project.</param>
        /// <param name="testProject2">The second project.</param>
        /// <returns>
        /// 	<c>true</c> if the specified testProject1 is equal to specified testProject2; otherwise, <c>false</c>.
        /// </returns>
        public bool EqualGUIDs(IFogProject testProject1, IFogProject testProject2)
        {
            try
            {
                // Compares metadata GUIDs only; a null project or metadata counts as not equal.
                return testProject1.Metadata.ProjectGuid == testProject2.Metadata.ProjectGuid;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Gets the local path as string from server project
        /// </summary>
        /// <param name="serverProject">The server project.</param>
        /// <returns>Converted from server project path to correspond path on local side</returns>
        public string GetLocalPathFromServerProject(IFogProject serverProject)
        {
            try
            {
                if (serverProject != null && m_workspacePath != null &&
                    m_workspacePath.Length != 0 && m_serverDir != null)
                {
                    // A plain string Replace of the server root with the workspace path. It is
                    // case-sensitive and would also replace the root text if it appeared later in
                    // the path.
                    return serverProject.MxdFilePath.Replace(m_serverDir.FullName, m_workspacePath);
                }
            }
            catch (Exception ex)
            {
                if (serverProject != null)
                {
                    // ReSharper disable once ObjectCreationAsStatement, ExceptionNotThrown
                    new FOGException(string.Format(Resources.SERVER_REPOSITORY_CANT_CONVERT_TO_LOCAL_PATH,
                                  serverProject.MxdFilePath), ex, true);
                }
                else
                {
                    // ReSharper disable once ObjectCreationAsStatement, ExceptionNotThrown
                    new FOGException(Resources.SERVER_REPOSITORY_MISSING_SERVER_PROJECT, ex, true);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the server path as string from local project
        /// </summary>
        /// <param name="testProject">The local project.</param>
        /// <param name="newModelName">New name of the model.</param>
        public string GetServerPathFromLocalProject(IFogProject testProject,
                                                    string newModelName)
        {
            try
            {
                if (testProject != null && m_workspacePath != null &&
                    m_workspacePath.Length != 0 && m_serverDir != null)
                {
                    var strPath = testProject.MxdFilePath;

                    // Inverse of GetLocalPathFromServerProject, with the same case-sensitive,
                    // every-occurrence replacement.
                    strPath = strPath.Replace(m_workspacePath, m_serverDir.FullName);

                    if (!string.IsNullOrEmpty(newModelName))
                    {
                        // Assumes the metadata also implements the workspace-location interface;
                        // the cast throws otherwise, and the catch returns null.
                        var strModelName = ((IFogProjectWorkspaceLocation)(testProject.Metadata)).ModelName;

                        // Only the trailing \Model\Model.mxd part is rewritten. For example,
                        // ...\Old\Old.mxd with "New" becomes ...\New\New.mxd.
                        strPath = strPath.Replace(@"\" + strModelName + @"\" +
                                  strModelName + ".mxd", @"\" + newModelName + @"\" +
                                  newModelName + ".mxd");
                    }

                    return strPath;
                }
            }
            catch (Exception ex)
            {
                if (testProject != null)
                {
                    // ReSharper disable once ObjectCreationAsStatement, ExceptionNotThrown
                    new FOGException(string.Format(Resources.SERVER_REPOSITORY_CANT_CONVERT_TO_SERVER_PATH,
                                  testProject.MxdFilePath), ex, true);
                }
                else
                {
                    // ReSharper disable once ObjectCreationAsStatement, ExceptionNotThrown
                    new FOGException(Resources.SERVER_REPOSITORY_MISSING_LOCAL_PROJECT, ex, true);
                }
            }

            return null;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="FOGServerRepository"/> class.
        /// </summary>
        /// <param name="fogConfigurationManager">The fog configuration manager.</param>
        public FOGServerRepository(IFogConfigurationManager fogConfigurationManager)
        {
            m_configManager = fogConfigurationManager;
            m_fileSytem = new FogWorkspaceFileSystem(fogConfigurationManager);
        }

        #endregion

        #region Fields  

        /// <summary>
        /// Holds server-side projects only. It is filled by LoadProject and cleared on each reload.
        /// </summary>
        private readonly List<IFogProject> m_serverWorkspace = new List<IFogProject>();
        private readonly IFogConfigurationManager m_configManager;
        private readonly IFogFileSystem m_fileSytem;

        private DirectoryInfo m_serverDir = null;
        private string m_workspacePath = null;
        private IFogProject m_currentProject;

        #endregion
    }
}
