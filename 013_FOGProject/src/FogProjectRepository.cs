/*
 * Keeps the list of loaded projects and switches the current project of the host ArcMap session.
 * Projects are built from .mxd paths by CreateProjectObject, which checks the directory structure
 * and the metadata engine type, and are then added to m_projectList and the user's recent list.
 * Setting CurrentProject requests a license and updates a too-old database before assigning the
 * list. The list's change event then records the project, runs its initializer and notifies
 * listeners. Host document events go through the nested CurrentProjectInitializerByDocumentEvents,
 * which shares the list, file system and document comparer with the repository. For a project
 * whose .mxd is not yet open, OpenProject opens that document, and the project becomes current
 * only inside the later OnOpenDocument callback.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update.Backup;
using FOG.Project.Structure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Evdania.Logger.Logger;

namespace FOG.Project
{
    /// <summary>
    /// Serves both repository interfaces from one FogProjectList. All changes of the current
    /// project end in that list, whose events are turned into this class's OnCurrentProjectChanged
    /// and OnBeforeProjectClosed.
    /// </summary>
    public sealed class FogProjectRepository : FOG.Interfaces.IFogProjectRepository, FOG.Interfaces.IFogRepository
    {
        /// <summary>
        /// Used to build the "*.mxd" file filter of the download dialog.
        /// </summary>
        public const string MXD_EXTENSION = ".mxd";
        public const string LOCK_EXTENSION = ".lock";

        /// <summary>
        /// Checks whether an .mxd path has a consistent project directory. It is also handed to the
        /// new-project dialog and to the document event proxy.
        /// </summary>
        private readonly FOG.Interfaces.IFogFileSystem m_fileSytem;
        /// <summary>
        /// Holds every loaded project and the current one. Its two events are wired in the
        /// constructor and drive the repository's own events.
        /// </summary>
        private readonly FogProjectList m_projectList = new FogProjectList();
        /// <summary>
        /// Does all directory copying: download, upload, copy, and creation from a template. It
        /// holds a back reference to this repository.
        /// </summary>
        private readonly FogProjectDataCopier m_projectDataCopier;
        private readonly FOG.Common.ApplicationContext m_appContext;
        /// <summary>
        /// Remembers the id of the last document opened in the host and of the last one registered
        /// as a project document. The document event proxy reads the same instance to decide
        /// whether the host left the project's map.
        /// </summary>
        private readonly LastAndNewDocumentComparer m_lastDocumentComparer = new LastAndNewDocumentComparer();
        /// <summary>
        /// Receives the host's new, open and close document callbacks and turns them into
        /// current-project changes.
        /// </summary>
        private readonly CurrentProjectInitializerByDocumentEvents m_eventProxy;
        /// <summary>
        /// Runs once for each project that becomes current, after the list has been assigned.
        /// </summary>
        private readonly FogCurrentProjectInitializer m_projectInitializer;

        private FogProjectLastModifiedUpdater m_lastModifiedUpdater;

        /// <summary>
        /// The attribute targets the compiler-generated delegate field, so a serializer skips the
        /// subscribers.
        /// </summary>
        [field: NonSerialized]
        public event FOG.Interfaces.IFOGProjectRepository_CurrentProjectChangedEventHandler OnCurrentProjectChanged;
        [field: NonSerialized]
        public event FOG.Interfaces.IFOGProjectRepository_BeforeProjectClosedEventHandler OnBeforeProjectClosed;

        /// <summary>
        /// Builds the helpers that work on this repository and wires the list events. Every later
        /// line reads ConfigurationManager, so it must be assigned first.
        /// </summary>
        public FogProjectRepository(FOG.Interfaces.IFogConfigurationManager configManager)
        {
            ConfigurationManager = configManager;
            m_fileSytem = new FogWorkspaceFileSystem(configManager);
            // The copier gets this repository as a back reference, which is why it is created here
            // and not as a field initializer.
            m_projectDataCopier = new FogProjectDataCopier() { Repository = this };
            m_appContext = new FOG.Common.ApplicationContext(ConfigurationManager.Application);

            // After this line, every assignment to m_projectList.CurrentProject, including those
            // made by the event proxy, runs OnCurrentProjectChangedInList.
            m_projectList.OnCurrentProjectChanged += OnCurrentProjectChangedInList;
            m_projectList.OnBeforeProjectClosed += OnBeforeProjectClosedInList;

            m_lastModifiedUpdater = new FogProjectLastModifiedUpdater()
            {
                Context = m_appContext,
                Repository = this
            };

            // This must stay ahead of the proxy construction. The proxy constructor copies
            // WorkspaceLocationChecker and m_fileSytem into its internal structure, so reordering
            // would leave it holding null.
            WorkspaceLocationChecker = new WorkspaceLocationValidator { ConfigurationManager = configManager };

            m_eventProxy = new CurrentProjectInitializerByDocumentEvents(this) { Context = m_appContext };
            m_projectInitializer = new FogCurrentProjectInitializer() { Context = m_appContext, Repository = this };

            // Unless the configuration keeps them, the per-spatial-reference templates built in
            // earlier sessions are removed at startup, leaving only the default coordinate system
            // template.
            if (!ConfigurationManager.Extension.FogApplication.KeepDerivedTemplatesForSpatialReferences)
            {
                DeleteDerivedTemplates();
            }
        }

        /// <summary>
        /// Decides whether an .mxd lies inside a user's workspace layout. It is shared with the
        /// logon workflows and with the proxy.
        /// </summary>
        private IWorkspaceLocationValidator WorkspaceLocationChecker { get; }

        #region IFOGProjectRepository Members

        public DirectoryInfo WorkspaceDir { get; set; }
        public DirectoryInfo ExternalDir { get; set; }
        public DirectoryInfo ServerDir { get; set; }

        /// <summary>
        /// Read-only from outside. In the shown code it is only ever reset to false, by
        /// UnLoadWorkspace.
        /// </summary>
        public bool MultiUserMode { get; private set; }

        public FOG.Interfaces.IFogConfigurationManager ConfigurationManager { get; }

        /// <summary>
        /// Runs after the list's current project changes. The CurrentProject getter returns null
        /// while the extension is disabled, so in that state only the notification below runs.
        /// </summary>
        private void OnCurrentProjectChangedInList(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                AddProjectToRecentProjectsList(CurrentProject);
                // Keeps the configured current .mxd equal to the project's file. OpenProject
                // compares against this value to decide whether a document must be opened.
                ConfigurationManager.CurrentMxdFile = CurrentProject.MxdFilePath;

                m_projectInitializer.InitializeCurrentProject(CurrentProject);

                // Stores the id of the host document now showing the project. Later new or open
                // document events compare against it to tell whether the host moved to a document
                // that is not a project.
                m_lastDocumentComparer.RegisterOpenedFogDocument(ConfigurationManager.Application.Document);
            }

            // Called for both non-null and null current projects, so listeners also hear about a
            // close.
            CurrentProjectChanged();
        }

        private void OnBeforeProjectClosedInList(object sender, EventArgs e)
        {
            OnBeforeProjectClosed?.Invoke();
        }

        /// <summary>
        /// Walks &lt;app data&gt;/&lt;templates folder&gt;/&lt;template dir of
        /// HystemExtran7&gt;/&lt;language&gt;/&lt;coordinate system&gt; and removes every
        /// coordinate system folder except the default one. The template directory must exist,
        /// because EnumerateDirectories throws DirectoryNotFoundException otherwise and that would
        /// escape the constructor.
        /// </summary>
        private void DeleteDerivedTemplates()
        {
            DirectoryInfo templateDirectory = new DirectoryInfo(Path.Combine(ConfigurationManager.ApplicationDataPath,
                ConfigurationManager.RepositoryDescription.TemplatesFolderName,
                ConfigurationManager.GetTemplateDirectoryName(FOG.Interfaces.ProjectTypes.HystemExtran7)));

            foreach (DirectoryInfo languageDirectory in templateDirectory.EnumerateDirectories())
            {
                foreach (DirectoryInfo childDirectory in languageDirectory.EnumerateDirectories())
                {
                    // The name match ignores case, so a folder named in any casing of the default
                    // coordinate system name is kept.
                    if (!string.Equals(childDirectory.Name, ConfigurationManager.RepositoryDescription.DefaultCoordinateSystemDirectoryName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The folder is first moved to "<full path>_rename" and deleted only if
                        // that move succeeds. A folder that cannot be moved is left untouched.
                        string renameDirectory = childDirectory.FullName + "_rename";
                        if (FileSystemContext.Default.MoveDirectory(childDirectory.FullName, renameDirectory))
                        {
                            FileSystemContext.Default.DeleteDirectory(renameDirectory, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reading yields null while the extension is disabled, even if the list holds a current
        /// project. Writing goes through license, update and exception handling before the list is
        /// assigned.
        /// </summary>
        public FOG.Interfaces.IFogProject CurrentProject
        {
            get
            {
                if (!ConfigurationManager.Extension.Enabled)
                {
                    return null;
                }

                return m_projectList.CurrentProject;
            }
            private set
            {
                // Shows the hourglass for the whole switch. The finally block restores the arrow
                // on every path, including the early returns.
                m_appContext.GetMouseCursor(Common.MouseCursorType.HourGlass);

                try
                {
                    // Clearing is the only path that frees the license. It does not request one
                    // and does not check for open edit sessions.
                    if (value == null)
                    {
                        m_projectList.CurrentProject = null;
                        FreeLicence();
                        return;
                    }

                    // Assigning the project that is already current, or one that was never added
                    // to the list, is ignored without a message. A project must go through
                    // AddProject before it can become current.
                    if (value.Equals(m_projectList.CurrentProject) ||
                        !m_projectList.Contains(value))
                    {
                        return;
                    }

                    // Asks for an exclusive license for the project's type before anything is
                    // changed.
                    var licenseStatus = RequestExclusiveLicense(value.ProjectType);
                    if (licenseStatus.LicenseType == FOG.Interfaces.FogLicenseType.Invalid)
                    {
                        // With an invalid license, the previous project is closed without freeing
                        // the license and the new one is not assigned. Example message: the
                        // resource text followed by ": " and the license description, or the
                        // resource text alone if the description is empty.
                        CloseCurrentProjectIgnoreLicense();

                        string message = Common.Properties.Resources.LICENCE_IS_NOT_AVAILABLE +
                                         (string.IsNullOrEmpty(licenseStatus.LicenseDescription) ? string.Empty : ": " + licenseStatus.LicenseDescription);
                        m_appContext.ShowWarningMessage(message);
                        return;
                    }
                    // For a demo license, the user is asked whether to start the license manager.
                    // The answer is only remembered here, and the dialog opens after the project
                    // is current.
                    bool showLicenseDialog = false;
                    if (licenseStatus.LicenseType == FOG.Interfaces.FogLicenseType.Demo)
                    {
                        string message = value.DemoLicenseMessage;
                        if (!string.IsNullOrEmpty(licenseStatus.LicenseDescription))
                        {
                            message += Environment.NewLine + Environment.NewLine + licenseStatus.LicenseDescription;
                        }
                        ShowLicenseWarningMessage(message, ref showLicenseDialog);
                    }

                    // May update an outdated database. Its exceptions skip the assignment below
                    // and land in the matching catch blocks.
                    OnSettingProjectAsCurrent(value);

                    // This assignment raises the list event, which runs
                    // OnCurrentProjectChangedInList for the recent list, the configured .mxd, the
                    // initializer and the notifications.
                    m_projectList.CurrentProject = value;

                    if (showLicenseDialog)
                    {
                        // The license dialog is reached through the newly current project's
                        // structure, which is why it waits until after the assignment.
                        value.Structure.Extension.License.ShowLicenseDialog();
                    }
                }
                catch (ProjectManagement.Update.Abstract.FogProjectUpdateCriticalException)
                {
                    UnloadMxDocument();
                }
                catch (FogValidationException ex)
                {
                    m_appContext.ShowWarningMessage(ex.Message);
                }
                catch (UserCanceledException) { }
                catch (Common.Utilities.FogSchemaLockException)
                {
                    m_appContext.ShowErrorMessage(Common.Properties.Resources.CANT_OPEN_PROJECT_BECAUSE_OF_SCHEMA_LOCK);
                }
                catch (FogDataInconsistencyException ex)
                {
                    ex.ShowException(m_appContext.ApplicationWnd);
                }
                catch (IOException ioException)
                {
                    m_appContext.ShowWarningMessage(ioException.Message);
                }
                catch (InvalidOperationException ioException)
                {
                    m_appContext.ShowErrorMessage(ioException.Message);
                }
                catch (Exception ex)
                {
                    m_appContext.ShowUnknownErrorMessage(ex);
                }
                finally
                {
                    m_appContext.GetMouseCursor(Common.MouseCursorType.Arrow);
                }
            }
        }

        /// <summary>
        /// Appends the question to the given message and shows a Yes/No warning. The flag is only
        /// ever set to true here and never cleared.
        /// </summary>
        private void ShowLicenseWarningMessage(string message, ref bool showLicenseDialog)
        {
            message = message + Environment.NewLine + Environment.NewLine + Common.Properties.Resources.DO_YOU_WANT_TO_START_LICENSE_MANAGER;
            // Only a Yes answer sets the flag. No, or closing the box, leaves it unchanged.
            if (m_appContext.ShowMessage(message, Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                showLicenseDialog = true;
            }
        }

        /// <summary>
        /// Prepares a project just before it becomes current. It determines the database age,
        /// updates a too-old database, and finally lets the project run its pre-assignment step.
        /// Validation errors from the update only show a warning, and the project still goes on to
        /// OnBeforeAssignedAsCurrent.
        /// </summary>
        private void OnSettingProjectAsCurrent(FOG.Interfaces.IFogProject project)
        {
            ((FOG.Interfaces.IFogProjectInitialize)project).CheckIfProjectRelativeAge();
            try
            {
                // Only TooOld databases are updated here. After a successful update, the metadata
                // is stamped with the running application's version and a fresh last-modified
                // time.
                if (project.RelativeAge == FOG.Interfaces.EProjectDatabaseAge.TooOld)
                {
                    UpdateProjectWithBackup(project);
                    project.Metadata.ProjectVersion = ConfigurationManager.Extension.FogApplication.Version.ApplicationVersion.ToString();
                    project.Metadata.SaveLastModifiedNow(true);
                }
            }
            catch (FogValidationException ex)
            {
                m_appContext.ShowWarningMessage(ex.Message);
            }

            ((FOG.Interfaces.IFogProjectInitialize)project).OnBeforeAssignedAsCurrent();
        }

        /// <summary>
        /// Runs the backup-and-update workflow. Afterwards it reloads the metadata and recomputes
        /// the age so RelativeAge reflects the updated database.
        /// </summary>
        private void UpdateProjectWithBackup(FOG.Interfaces.IFogProject project)
        {
            ProjectManagement.Update.FogProjectUpdaterWorkflow workflow = new ProjectManagement.Update.FogProjectUpdaterWorkflow()
            {
                Context = m_appContext,
                ProjectRepository = this
            };

            // If this block throws a critical exception, the project is left in an unknown state.
            // The undo task queued below restores the backup taken by the workflow.
            try
            {
                workflow.UpdateProjectWithBackup(project);
                project.Metadata.Reload();
                ((FOG.Interfaces.IFogProjectInitialize)project).CheckIfProjectRelativeAge();
            }
            catch (ProjectManagement.Update.Abstract.FogProjectUpdateCriticalException)
            {
                // update undo will be executed on next call of OnNewDocument or OnOpenDocument
                FogUndoUpdateTask task = workflow.CreateUndoTask(project,
                                                                 workflow.BackupFilePath);
                // Only one task can be pending. It runs on the next new or open document event and
                // is then discarded.
                m_eventProxy.SetOnNextDocumentProcessing(task);

                // Rethrowing lets the CurrentProject setter catch the failure and replace the
                // document, which triggers the queued undo.
                throw;
            }
        }

        /// <summary>
        /// Opens a new document from the host's first template. This drops the project's map and
        /// fires the new document event.
        /// </summary>
        private void UnloadMxDocument()
        {
            string templateMxd = m_appContext.Application.Templates.get_Item(0);
            m_appContext.Application.NewDocument(false, templateMxd);
        }

        /// <summary>
        /// sets a valid project to current project
        /// </summary>
        /// <param name="project"></param>
        public void OpenProject(FOG.Interfaces.IFogProject project)
        {
            // Opens a project that is already loaded into the list. A null project is rejected
            // before any state is touched.
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            // If the project's .mxd is not the open document, only the host document is switched,
            // and the project becomes current later in OnOpenDocument. If the .mxd is already
            // open, the project is assigned directly. A null configured .mxd counts as an empty
            // string.
            if (!string.Equals(ConfigurationManager.CurrentMxdFile ?? string.Empty, project.MxdFilePath, StringComparison.OrdinalIgnoreCase))
            {
                // When the user keeps an edit session open, nothing further happens and the
                // current project stays as it was.
                bool closed = TryCloseEditSessionIfOpened();
                if (closed)
                {
                    ConfigurationManager.Application.OpenDocument(project.MxdFilePath);
                }
            }
            else
            {
                CurrentProject = project;
            }
        }

        /// <summary>
        /// Offers to save an active edit session. It reports whether editing has stopped, so it
        /// returns true when no session was open at all.
        /// </summary>
        private bool TryCloseEditSessionIfOpened()
        {
            FOG.Common.FogEditorContext editor = new FogEditorContext(m_appContext.Editor);
            if (editor.IsInEditState)
            {
                editor.SaveWithUi(m_appContext.ApplicationWnd);
            }
            return !editor.IsInEditState;
        }

        /// <summary>
        /// Delegates to the extension's license component. The returned status type decides
        /// invalid, demo or full handling in the CurrentProject setter.
        /// </summary>
        private FOG.Interfaces.ILicenseStatus RequestExclusiveLicense(FOG.Interfaces.ProjectTypes projectType)
        {
            return ConfigurationManager.Extension.License.RequestExclusiveLicense(projectType);
        }

        /// <summary>
        /// Releases the license held by the extension. It is called when the current project is
        /// cleared or closed.
        /// </summary>
        private void FreeLicence()
        {
            ConfigurationManager.Extension.License.FreeLicence();
        }

        public int ProjectsCount
        {
            get { return m_projectList.ProjectsCount; }
        }

        /// <summary>
        /// Builds a project from an .mxd path and adds it to the list and the recent list. Unknown
        /// types and argument errors, including a null path, pass through unchanged. Any other
        /// failure is wrapped with the path in a FogProjectLoadingException.
        /// </summary>
        public void LoadProject(string mxdFileName)
        {
            try
            {
                var project = CreateProjectObject(mxdFileName);
                // A null result means the path belongs to the current project, which is already
                // loaded, so nothing is added.
                if (project != null)
                {
                    AddProject(project);
                }
            }
            catch (UnknownProjectTypeException)
            {
                throw;
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new FogProjectLoadingException(Common.Properties.Resources.CANT_LOAD_PROJECT + " '" + mxdFileName + "'", ex);
            }
        }

        /// <summary>
        /// Same as LoadProject but without wrapping exceptions. Copy and download use it after they
        /// have produced a new .mxd.
        /// </summary>
        internal void LoadProjectInternal(string mxdFileName)
        {
            var project = CreateProjectObject(mxdFileName);
            if (project != null)
            {
                AddProject(project);
            }
        }

        /// <summary>
        /// Turns an .mxd path into a project object without adding it anywhere. It returns null
        /// when the path is the current project's, comparing case-insensitively, and throws on a
        /// null path, an inconsistent directory or an unknown engine type.
        /// </summary>
        private FOG.Interfaces.IFogProject CreateProjectObject(string mxdFileName)
        {
            if (mxdFileName == null)
            {
                throw new ArgumentNullException(nameof(mxdFileName));
            }

            if (CurrentProject != null && string.Equals(CurrentProject.MxdFilePath, mxdFileName, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // A broken project directory is also dropped from the current user's recent projects,
            // if a user is logged on, before the exception is thrown.
            if (!m_fileSytem.IsProjectDirectoryStructureConsistent(mxdFileName))
            {
                ((Interfaces.IFogUserRepository)ConfigurationManager).CurrentUser?.RecentProjects.RemoveProjectByMxdPath(mxdFileName);

                throw new InconsistentProjectException(Common.Properties.Resources.INCONSISTENT_PROJECT_FILE_STRUCTURE);
            }

            // Metadata is read from the directory that holds the .mxd file.
            FOG.Interfaces.IFogProjectMetadata metaData =
                new FogProjectMetadata(Path.GetDirectoryName(mxdFileName), mxdFileName, ConfigurationManager);

            var projectType = metaData.GetEngineTypeFromMetadata();
            if (projectType == FOG.Interfaces.ProjectTypes.Unknown)
            {
                // The message tells apart a missing "Engine" entry from an unrecognized one. For
                // an unrecognized value, the value itself is inserted into the formatted message.
                string engine = metaData.GetStringValueOrEmpty("Engine");
                throw new UnknownProjectTypeException(string.IsNullOrEmpty(engine)
                    ? Common.Properties.Resources.NO_ENGINE_TYPE_IN_METADATA
                    : string.Format(Common.Properties.Resources.UNKNOWN_ENGINE_TYPE_IN_METADATA, engine));
            }

            // The configuration manager chooses the concrete project class for the detected engine
            // type.
            return ConfigurationManager.CreateProjectObject(projectType, mxdFileName, metaData);
        }

        #endregion

        #region IFOGProjectRepository methods

        /// <summary>
        ///Creates a new project inside the workspace and within the MapDocument list and sets it as current project
        /// </summary>
        public void CreateNewProject()
        {
            // Runs the whole creation flow: dialog, spatial reference domains, template, copy,
            // cleanup of a derived template, loading, metadata, and opening. User cancels and
            // warning exceptions pass through. Everything else is wrapped in a generic exception
            // with the create-project error text.
            try
            {
                // Get user entry from dialog
                FogNewProjectParameters userParameters;
                using (var dialog = new NewProjectDialog(m_fileSytem))
                {
                    dialog.ShowDialog(m_appContext.ApplicationWnd);
                    // Brings the main window back to the front after the modal dialog, whatever
                    // the result.
                    m_appContext.ActivateApplicationWindow();

                    if (dialog.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    userParameters = dialog.NewProjectParameters;
                }

                // Sets the default domains of the chosen spatial reference and returns a spatial
                // index size. That size becomes part of the template name, so templates differ per
                // reference and index size.
                float recommendedSpatialIndexSize = userParameters.SetDefaultSpatialReferenceDomains();

                FogProjectNewTemplateName templateName = new FogProjectNewTemplateName(userParameters.ProjectType,
                                                                                      ConfigurationManager.CurrentTemplateLanguage,
                                                                                      userParameters.SpatialReference)
                {
                    RecommendedSpatialIndexSize = recommendedSpatialIndexSize
                };

                // The path is computed before the template is built, so the finally block below
                // can remove a derived template even when building or copying fails.
                string newTemplateDirPath = ConfigurationManager.GetNewModelTemplateRootDirectoryPath(templateName);

                string newProjectDir;
                try
                {
                    DirectoryInfo sourceProjectDir = GetCreateModelTemplate(templateName);

                    // A null template means GetCreateModelTemplate already showed a validation
                    // warning. In that case the message shows "<null>" instead of a path.
                    if (sourceProjectDir == null || !sourceProjectDir.Exists)
                    {
                        string projectDir = sourceProjectDir?.FullName ?? "<null>";

                        throw new FogProjectManagementWarningException(string.Format(Common.Properties.Resources.CANT_FIND_TEMPLATES, projectDir));
                    }

                    // Copies the template into a new project. The returned string is used as the
                    // new project's .mxd path, and null means no project was produced.
                    newProjectDir = CopyNewProjectDataFromTemplate(Common.Properties.Resources.CREATING_PROJECT, sourceProjectDir, userParameters, true, false);
                }
                finally
                {
                    // Removes a template derived for a non-default coordinate system unless the
                    // configuration keeps them. The same rename-then-delete sequence as
                    // DeleteDerivedTemplates is used.
                    if (!string.Equals(new DirectoryInfo(newTemplateDirPath).Name, ConfigurationManager.RepositoryDescription.DefaultCoordinateSystemDirectoryName, StringComparison.OrdinalIgnoreCase)
                       && !ConfigurationManager.Extension.FogApplication.KeepDerivedTemplatesForSpatialReferences)
                    {
                        string renameDirectory = newTemplateDirPath + "_rename";

                        if (FileSystemContext.Default.MoveDirectory(newTemplateDirPath, renameDirectory))
                        {
                            FileSystemContext.Default.DeleteDirectory(renameDirectory, true);
                        }
                    }
                }

                // No copied project means the copy step produced nothing, and creation ends
                // quietly with no message.
                if (newProjectDir == null)
                {
                    return;
                }

                try
                {
                    // Any load failure, whatever its type, is reported only as a warning that the
                    // project could not be created.
                    LoadProject(newProjectDir);
                }
                catch (Exception)
                {
                    throw new FogProjectManagementWarningException(Common.Properties.Resources.REPOSITORY_CANT_CREATE_PROJECT);
                }

                FOG.Interfaces.IFogProject project = GetProject(newProjectDir);
                project.Metadata.MapSpatialReference = userParameters.SpatialReference;

                // If the user chose no distance reference, the structure's calculation spatial
                // reference is used instead.
                project.Metadata.DistanceSpatialReference = userParameters.DistanceSpatialReference ??
                                                            project.Structure.CalculationSpatialReference;

                // The metadata's database version is taken from the freshly copied database and
                // saved with a new last-modified time before Initialized is cleared.
                project.Metadata.ProjectDatabaseVersion = project.DatabaseVersion;
                project.Metadata.SaveLastModifiedNow(true);
                project.Metadata.Initialized = false;

                // The new .mxd is not the open document, so this opens it. The project becomes
                // current through the host's open document event.
                OpenProject(project);
            }
            catch (UserCanceledException)
            {
                throw;
            }
            catch (FogProjectManagementWarningException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception(Common.Properties.Resources.ERROR_CANT_CREATE_NEW_PROJECT, ex);
            }
        }

        /// <summary>
        /// Shows the open-project dialog and opens the chosen project. Any exception, including one
        /// from opening, is replaced by a warning exception with the generic cannot-open text, and
        /// the original message is not kept.
        /// </summary>
        public void OpenProject()
        {
            try
            {
                using (EvdaniaOpenProjectDialog dialog = new EvdaniaOpenProjectDialog(this, Common.Properties.Resources.CAPTION_OPEN_PROJECT_DIALOG, false))
                {
                    DialogResult dialogResult = dialog.ShowDialog(m_appContext.ApplicationWnd);
                    m_appContext.ActivateApplicationWindow();

                    if (dialogResult == DialogResult.OK)
                    {
                        OpenProject(dialog.SelectedProject);
                    }
                }
            }
            catch
            {
                throw new FogProjectManagementWarningException(Common.Properties.Resources.CANT_OPEN_PROJECT);
            }
        }

        /// <summary>
        /// Logs the application and then the user off, and unloads the workspace. On an access
        /// error, the unload is still attempted, any error from it is swallowed, and the access
        /// error is rethrown.
        /// </summary>
        public void Logoff()
        {
            try
            {
                ((Interfaces.IFogApplicationLifeCycle)ConfigurationManager.Extension.FogApplication).OnLogoff();
                ((Interfaces.IFogUserRepository)ConfigurationManager).Logoff();

                UnLoadWorkspace();
            }
            catch (UnauthorizedAccessException)
            {
                try
                {
                    UnLoadWorkspace();
                }
                catch (Exception) { }
                throw;
            }
        }

        /// <summary>
        /// Runs the logon workflow. Its TryLoadProjects callback returns false only when the user
        /// cannot be logged on. After loading the recent projects, it opens a project according to
        /// the chosen opening way. Errors are logged and rethrown.
        /// </summary>
        public void Logon()
        {
            try
            {
                var workflow = new FogLogonWorkflow
                {
                    Context = m_appContext,
                    ProjectRepository = this,
                    WorkspaceLocationChecker = WorkspaceLocationChecker
                };
                workflow.TryLoadProjects += (object sender, FogLogonUserSettingsAdapter settings) =>
                {
                    if (!((Interfaces.IFogUserRepository)ConfigurationManager).Logon(settings.UserName))
                    {
                        return false;
                    }

                    LoadRecentProjects();

                    if (settings.ShouldOpenProjectOnLogon)
                    {
                        // FromProjectList uses the path picked in the list. Every other way except
                        // FromWorkspace and CreateNew uses the last recent project.
                        if (settings.OpeningOnLogonWay != FogProjectOpeningOnLogonWay.FromWorkspace
                            && settings.OpeningOnLogonWay != FogProjectOpeningOnLogonWay.CreateNew)
                        {
                            string mxdFilePath;
                            if (settings.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.FromProjectList)
                            {
                                mxdFilePath = settings.SelectedProjectPathInList;
                            }
                            else if ((settings.RecentProjects).Any())
                            {
                                // The newest entry is taken to be the last element. For three
                                // recent projects, index 2 is used.
                                mxdFilePath = settings.RecentProjects[settings.RecentProjects.Length - 1].MxdFilePath;
                            }
                            else
                            {
                                // With no recent project, the user is warned and logon still
                                // counts as successful.
                                m_appContext.ShowWarningMessage(Common.Properties.Resources.NO_PROJECT_SELECTED);

                                // we need no error here.
                                return true;
                            }

                            try
                            {
                                // The load may be a no-op when the path is already the current
                                // project's. GetProject below then still finds it in the list.
                                LoadProject(mxdFilePath);
                            }
                            catch (Exception)
                            {
                                throw new FogProjectManagementException(Common.Properties.Resources.UNABLE_TO_LOAD_PROJECT + Environment.NewLine + " '"
                                                                 + mxdFilePath + "'");
                            }

                            // Opens the document of the loaded project. The project becomes
                            // current once the host reports the open.
                            OpenProject(GetProject(mxdFilePath));
                        }
                        else if (settings.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.CreateNew)
                        {
                            try
                            {
                                CreateNewProject();
                            }
                            catch (FogProjectManagementWarningException warningEx)
                            {
                                // Warnings from creating or opening are shown here instead of
                                // failing the logon.
                                m_appContext.ShowWarningMessage(warningEx.Message);
                            }
                        }
                        else
                        {
                            try
                            {
                                OpenProject();
                            }
                            catch (FogProjectManagementWarningException warningEx)
                            {
                                m_appContext.ShowWarningMessage(warningEx.Message);
                            }
                        }
                    }

                    return true;
                };

                // false means the workflow is not tied to the already open document.
                workflow.Logon(showWithCurrentMxd: false);
            }
            catch (Exception ex)
            {
                Log.Error("Logon(): error. Reason: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Logs on while a project's .mxd is already open in the host. The proxy calls it when no
        /// user is logged on. After logon it loads that .mxd and assigns it directly, because no
        /// document needs to be opened.
        /// </summary>
        private void LogonWithCurrentDocument()
        {
            try
            {
                var workflow = new FogLogonWorkflow
                {
                    Context = m_appContext,
                    ProjectRepository = this,
                    WorkspaceLocationChecker = WorkspaceLocationChecker
                };
                workflow.TryLoadProjects += (object sender, FogLogonUserSettingsAdapter settings) =>
                {
                    if (!((Interfaces.IFogUserRepository)ConfigurationManager).Logon(settings.UserName))
                    {
                        return false;
                    }

                    LoadRecentProjects();

                    string mxdFilePath = ConfigurationManager.CurrentMxdFile;
                    try
                    {
                        LoadProject(mxdFilePath);
                    }
                    catch (Exception)
                    {
                        throw new FogProjectManagementException(Common.Properties.Resources.UNABLE_TO_LOAD_PROJECT + Environment.NewLine + " '"
                                                         + mxdFilePath + "'");
                    }
                    // Assigned through the setter, so license and update checks still run even
                    // though the document is already open.
                    CurrentProject = GetProject(mxdFilePath);

                    return true;
                };

                workflow.Logon(showWithCurrentMxd: true);
            }
            catch (Exception ex)
            {
                Log.Error("Logon(): error. Reason: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Used by other classes in the assembly to test whether an .mxd lies inside a user's
        /// workspace layout.
        /// </summary>
        internal bool IsMxdInWorkspace(string mxdFileName, string myPCPath)
        {
            return WorkspaceLocationChecker.IsMxdInWorkspace(mxdFileName, myPCPath);
        }

        /// <summary>
        /// Does nothing without a current project. The license is freed before the close is
        /// attempted, even if the close later stops because an edit session stays open.
        /// </summary>
        public void CloseProject()
        {
            if (CurrentProject == null)
            {
                return;
            }

            FreeLicence();

            CloseCurrentProjectIgnoreLicense();
        }

        /// <summary>
        /// Clears the current project unless an edit session stays open. If the host is still
        /// showing the project's own document, it switches to an untitled map so the closed
        /// project's layers disappear. Exceptions are only shown to the user.
        /// </summary>
        private void CloseCurrentProjectIgnoreLicense()
        {
            try
            {
                if ((CurrentProject == null) ||
                    !TryCloseEditSessionIfOpened())
                {
                    return;
                }

                m_projectList.CurrentProject = null;

                // Only when the last document opened was registered as a project's own document.
                // For any other document, the host display is left as it is.
                if (m_lastDocumentComparer.IsLastOpenedDocumentAFogOne())
                {
                    ConfigurationManager.ShowUntitledMxd(justNewButton: false);
                }
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Removes a project other than the current one. The check compares .mxd paths
        /// case-insensitively, so the current project cannot be deleted through a different object
        /// instance of it.
        /// </summary>
        public void DeleteProject(FOG.Interfaces.IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            if ((CurrentProject != null) && string.Equals(CurrentProject.MxdFilePath, project.MxdFilePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(Common.Properties.Resources.YOU_CANT_DELETE_PROJECT_TRY_REOPEN);
            }

            m_projectList.DeleteProject(project);
        }

        /// <summary>
        /// Drops the project from the list and, by .mxd path, from the current user's recent
        /// projects. A logged-on user is required here.
        /// </summary>
        public void RemoveProjectFromProjectList(FOG.Interfaces.IFogProject project)
        {
            m_projectList.Projects.Remove(project);

            ((Interfaces.IFogUserRepository)ConfigurationManager).CurrentUser.RecentProjects.RemoveProjectByMxdPath(project.MxdFilePath);
        }

        /// <summary>
        /// Copies a master project from the server folder into the same relative place under the
        /// workspace, then loads and opens it. The server folder must exist and a workspace
        /// directory must be set.
        /// </summary>
        public void DownloadProject()
        {
            if (ServerDir == null || !ServerDir.Exists || WorkspaceDir == null)
            {
                throw new FogProjectManagementWarningException(Common.Properties.Resources.ResourceManager.GetString("UNABLE_TO_CONNECT_TO_SERVER_FOLDER"));
            }

            using (var dialog = new OpenFileDialog { InitialDirectory = ServerDir.FullName, Filter = "*" + MXD_EXTENSION + "|*" + MXD_EXTENSION })
            {
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return;
                }

                var serverProject = CreateProjectObject(dialog.FileName);
                string version = serverProject.Metadata.Version;
                // An empty version is accepted. Any other value must equal the master text, with
                // the comparison ignoring case in the current culture.
                if (!string.IsNullOrEmpty(version) && !string.Equals(FOGMetadataTableStructure.MASTER_TEXT, version, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new FogProjectManagementWarningException(Common.Properties.Resources.ALLOWED_TO_DOWNLOAD_MASTER_ONLY);
                }

                // The local copy takes the place the project has under the server folder.
                string localProjectDir = serverProject.ProjectPath.Replace(ServerDir.FullName, WorkspaceDir.FullName);
                // false means the copy goes into the mapped directory and does not create a new
                // project. A null result means nothing was copied.
                string mxdFilePathCopy = CopyProjectData(Common.Properties.Resources.COPYING, serverProject, new DirectoryInfo(localProjectDir), false);
                if (mxdFilePathCopy == null)
                {
                    throw new FogProjectManagementWarningException(Common.Properties.Resources.ResourceManager.GetString("ERROR_CANT_DOWNLOAD_PROJECT"));
                }

                // A project downloaded earlier is already in the list, so it is only loaded when
                // missing before being opened.
                if (!Contains(mxdFilePathCopy))
                {
                    LoadProjectInternal(mxdFilePathCopy);
                }
                OpenProject(GetProject(mxdFilePathCopy));
            }
        }

        /// <summary>
        /// Copies a local master project back over its server counterpart. The server .mxd must
        /// exist at the mapped path and carry the version "Copy". Otherwise a warning exception is
        /// raised.
        /// </summary>
        public void UploadProject()
        {
            if (ServerDir == null || !ServerDir.Exists || WorkspaceDir == null)
            {
                throw new FogProjectManagementWarningException(Common.Properties.Resources.ResourceManager.GetString("UNABLE_TO_CONNECT_TO_SERVER_FOLDER"));
            }

            using (var dialog = new EvdaniaOpenProjectDialog(this, Common.Properties.Resources.CAPTION_OPEN_PROJECT_DIALOG, false))
            {
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK || dialog.SelectedProject == null)
                {
                    return;
                }

                // Only a master copy goes back, over the server project it was downloaded from.
                var localProject = dialog.SelectedProject;
                // Maps the local path to the server one, the reverse of DownloadProject. Example:
                // "C:\ws\A\P1\P1.mxd" becomes "S:\srv\A\P1\P1.mxd".
                string serverMxdFilePath = localProject.MxdFilePath.Replace(WorkspaceDir.FullName, ServerDir.FullName);
                if (localProject.Metadata.Version != FOGMetadataTableStructure.MASTER_TEXT || !File.Exists(serverMxdFilePath) ||
                    CreateProjectObject(serverMxdFilePath).Metadata.Version != "Copy")
                {
                    throw new FogProjectManagementWarningException(Common.Properties.Resources.ResourceManager.GetString("UNABLE_TO_UPLOAD_PROJECT_TO_SERVER"));
                }

                // The target is the directory of the server .mxd. A null result from the copier
                // means the upload did not happen.
                if (CopyProjectData(Common.Properties.Resources.COPYING, localProject,
                    new DirectoryInfo(Path.GetDirectoryName(serverMxdFilePath)), false) == null)
                {
                    throw new FogProjectManagementWarningException(Common.Properties.Resources.ResourceManager.GetString("ERROR_CANT_UPLOAD_PROJECT"));
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no current project.
        /// </summary>
        public void EditProject()
        {
            CurrentProject?.Edit(this);
        }

        /// <summary>
        /// Copies a project into the directory chosen in the dialog as a new project, loads it, and
        /// writes its description and map spatial reference. The out value stays null unless a copy
        /// was loaded. Only inconsistency and unknown-type errors are turned into
        /// CopyProjectException.
        /// </summary>
        public void CopyProject(FOG.Interfaces.IFogProject sourceProject, out string projectCopyMxdFileName)
        {
            if (sourceProject == null)
            {
                throw new ArgumentNullException(nameof(sourceProject));
            }

            projectCopyMxdFileName = null;

            try
            {
                using (var dialog = new CopyProjectDialog(this, sourceProject, false))
                {
                    if (dialog.ShowDialog(m_appContext.ApplicationWnd) == DialogResult.OK && dialog.NewProjectDir != null)
                    {
                        // true creates a new project at the target rather than copying over an
                        // existing one.
                        string mxdFilePathCopy = CopyProjectData(Common.Properties.Resources.COPYING, sourceProject, new DirectoryInfo(dialog.NewProjectDir), true);

                        if (mxdFilePathCopy != null)
                        {
                            LoadProjectInternal(mxdFilePathCopy);
                            var copy = GetProject(mxdFilePathCopy);

                            copy.Metadata.SetValue("Description", dialog.DescriptionText);
                            // The description is saved with Update(true). The map spatial
                            // reference is assigned after that call and is copied from the source
                            // project's metadata.
                            copy.Metadata.Update(true);
                            copy.Metadata.MapSpatialReference = sourceProject.Metadata.MapSpatialReference;
                            projectCopyMxdFileName = mxdFilePathCopy;
                        }
                    }
                }
            }
            catch (InconsistentProjectException ex)
            {
                throw new CopyProjectException(ex.Message);
            }
            catch (UnknownProjectTypeException ex)
            {
                throw new CopyProjectException(ex.Message);
            }
        }

        /// <summary>
        /// Creates an empty project from a template matching the source's type, language and
        /// spatial reference, then moves data into it with CutTo. It returns false only when the
        /// dialog is cancelled. Failures are raised as FogProjectManagementException with the
        /// target path.
        /// </summary>
        public bool CutProject(FOG.Interfaces.IFogProject sourceProject)
        {
            FogProjectRepositoryName targetName;
            string projectDescription;
            FOG.Interfaces.CutProjectOptions cutOptions;
            using (var dialog = new CopyProjectDialog(this, sourceProject, true))
            {
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK || dialog.NewProjectDir == null)
                {
                    return false;
                }

                targetName = new FogProjectRepositoryName() { NewProjectDir = new DirectoryInfo(dialog.NewProjectDir) };
                projectDescription = dialog.DescriptionText;
                cutOptions = dialog.CutOptions;
            }

            // Operational layers of the focus map are hidden while data is cut and restored in the
            // finally block.
            IMap map = m_appContext.FocusMap;

            var layers = m_appContext.GetMapContext(map).GetLayers(Common.ArcMapLayerType.Operational).ToList();

            // Visibility is keyed by position in the layer list, so the finally loop restores each
            // layer by the same index.
            var layerStates = new Dictionary<int, bool>(layers.Count);
            for (int i = 0; i < layers.Count; i++)
            {
                layerStates.Add(i, layers[i].Visible);
                layers[i].Visible = false;
            }

            FOG.Interfaces.IFogProject copy;
            try
            {
                // Prefers the spatial reference of the structure's "Manhole" data layer set. If
                // that is null, the source metadata's map spatial reference is used.
                ISpatialReference sourceProjectSpatialReference = ((FOG.Interfaces.IFogDataLayerSet)((FOG.Interfaces.IFogDbContext<FOG.Interfaces.IFogElement>)sourceProject.Structure)["Manhole"])?.ESRISpatialReference;
                FogProjectNewTemplateName templateName = new FogProjectNewTemplateName(sourceProject.ProjectType,
                                                                                       sourceProject.GetLanguage(),
                                                                                       sourceProjectSpatialReference ?? sourceProject.Metadata.MapSpatialReference);
                // Can return null after showing a validation warning. In that case the copier
                // receives a null source directory.
                DirectoryInfo sourceProjectDir = GetCreateModelTemplate(templateName);

                string newProjectDir = CopyNewProjectDataFromTemplate(Common.Properties.Resources.COPYING, sourceProjectDir, targetName, true, false);
                string newLines = Environment.NewLine + Environment.NewLine;

                // A null or empty path from the copier stops the cut before anything is loaded.
                if (string.IsNullOrEmpty(newProjectDir))
                {
                    throw new FogProjectManagementException(Common.Properties.Resources.REPOSITORY_CANT_CREATE_PROJECT + newLines + sourceProject.ProjectPath);
                }

                try
                {
                    LoadProject(newProjectDir);
                }
                catch (Exception)
                {
                    throw new FogProjectManagementException(Common.Properties.Resources.CANT_LOAD_CREATED_PROJECT + newLines + newProjectDir);
                }

                copy = GetProject(newProjectDir);
                if (copy == null)
                {
                    throw new FogProjectManagementException(Common.Properties.Resources.CANT_FIND_CREATED_PROJECT + newLines + newProjectDir);
                }

                // The copy is loaded before its metadata is written and before data is cut into
                // it.
                copy.LoadProject();

                // Metadata values, the distance reference and the target of CutTo all come from
                // CurrentProject. Only the template parameters above come from sourceProject.
                copy.Metadata.CopyValues(CurrentProject.Metadata);
                copy.Metadata.SetValue("Description", projectDescription);
                // The map spatial reference is taken from the focus map, not from the source
                // metadata.
                copy.Metadata.MapSpatialReference = m_appContext.FocusMap.SpatialReference;
                copy.Metadata.DistanceSpatialReference = CurrentProject.Metadata.DistanceSpatialReference;
                copy.Metadata.Initialized = false;
                // Initialized is cleared before saving, matching the state of a newly created
                // project.
                copy.Metadata.Update(true);

                try
                {
                    CurrentProject.CutTo(copy, cutOptions);
                }
                catch (FogProjectManagementException ex)
                {
                    throw new FogProjectManagementException(Common.Properties.Resources.CANT_COPY_DATA_TO_COPY_PROJECT + newLines + newProjectDir + newLines + ex.Message);
                }
            }
            finally
            {
                // Runs on success and on failure, so layer visibility and the table of contents
                // always return to their earlier state.
                for (int i = 0; i < layers.Count; i++)
                {
                    layers[i].Visible = layerStates[i];
                }

                m_appContext.ActiveView.Refresh();
                ((IMxDocument)m_appContext.Document).UpdateContents();
            }

            // Either way the copy is closed without edit checks. On Yes its document is opened. On
            // No the source structure's plugins are initialized again.
            if (m_appContext.ShowMessage(Common.Properties.Resources.DO_YOU_WANT_TO_OPEN_PROJECT, Common.Properties.Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                copy.CloseProjectIgnoreEditor();
                OpenProject(copy);
            }
            else
            {
                copy.CloseProjectIgnoreEditor();
                ((IFogStructureInitialize)sourceProject.Structure).InitPlugins();
            }

            return true;
        }

        /// <summary>
        /// Unloads the workspace, then loads every recent project whose entry exists, using a
        /// progress loader. It returns true when all load, or when nothing exists to load. It
        /// returns false when the recent list is null or empty, or when the loader reports
        /// something other than -1. Exceptions are wrapped in FOGException.
        /// </summary>
        public bool LoadRecentProjects()
        {
            try
            {
                // unload loaded projects
                UnLoadWorkspace();

                // get recent projects

                Interfaces.IFogRecentProject[] projects = ((Interfaces.IFogUserRepository)ConfigurationManager).CurrentUser.RecentProjects.GetAllProjects();

                if (projects != null
                    && projects.Length != 0)
                {
                    List<string> mxdFilePathList =
                        (from recentProject in projects
                         where (recentProject != null) && recentProject.Exists
                         select recentProject.MxdFilePath).ToList();

                    if (mxdFilePathList.Count > 0)
                    {
                        FOGProjectLoader loader = new FOGProjectLoader(this.ConfigurationManager, this, mxdFilePathList);
                        // Any return value other than -1 is treated as a partial load: the user is
                        // warned and the method returns false.
                        if (loader.StartProcess(Common.Properties.Resources.REPOSITORY_LOADING_RECENT_PROJECTS_DIALOG_TITLE) != -1)
                        {
                            m_appContext.ShowWarningMessage(Common.Properties.Resources.NOT_ALL_PROJECTS_HAS_BEEN_LOADED);
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception exc)
            {
                throw new FOGException(Common.Properties.Resources.REPOSITORY_LOADING_RECENT_PROJECTS_ERROR, exc, true);
            }

            return false;
        }

        /// <summary>
        /// Clears the current project through the setter, which also frees the license, resets the
        /// directories and multi-user mode, and empties the list. The collect, wait-for-finalizers,
        /// collect sequence lets finalizers run and then reclaims what they released.
        /// </summary>
        public bool UnLoadWorkspace()
        {
            try
            {
                CurrentProject = null;

                MultiUserMode = false;
                ExternalDir = null;
                WorkspaceDir = null;
                ServerDir = null;
                m_projectList.Clear();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                return true;
            }
            catch (Exception exc)
            {
                new FOGException(Common.Properties.Resources.REPOSITORY_UNLOADING_PROJECT_WORKSPACE_ERROR, exc, true);
            }

            return false;
        }

        /// <summary>
        /// Returns null for any index outside 0 to count minus 1. For example, with three projects,
        /// index 3 or -1 yields null.
        /// </summary>
        public FOG.Interfaces.IFogProject GetProject(int index)
        {
            if ((index <= -1) || (index >= m_projectList.ProjectsCount))
            {
                return null;
            }

            return m_projectList.Projects[index];
        }

        public FOG.Interfaces.IFogProject GetProject(string mxdFilePath)
        {
            return m_projectList.GetProject(mxdFilePath);
        }

        public bool Contains(FOG.Interfaces.IFogProject project)
        {
            return m_projectList.Contains(project);
        }

        public bool Contains(string mxdFileName)
        {
            return m_projectList.Contains(mxdFileName);
        }

        /// <summary>
        /// The proxy always answers false here.
        /// </summary>
        public bool OnBeforeCloseDocument()
        {
            return m_eventProxy.OnBeforeCloseDocument();
        }

        public void OnCloseDocument()
        {
            m_eventProxy.OnCloseProject();
        }

        public void OnNewDocument()
        {
            m_eventProxy.OnNewDocument();
        }

        public void OnOpenDocument()
        {
            m_eventProxy.OnOpenDocument();
        }

        /// <summary>
        /// Every loaded project also goes into the current user's recent list.
        /// </summary>
        private void AddProject(FOG.Interfaces.IFogProject project)
        {
            m_projectList.AddProject(project);
            AddProjectToRecentProjectsList(project);
        }

        /// <summary>
        /// Returns the new project's .mxd path, or null when nothing was copied. makeNew tells the
        /// copier whether the target is a new project.
        /// </summary>
        private string CopyProjectData(string actionName, FOG.Interfaces.IFogProject sourceProject,
            DirectoryInfo newProjectDir, bool makeNew)
        {
            return m_projectDataCopier.CopyProjectDataFromAnotherProject(actionName, sourceProject, newProjectDir, makeNew);
        }

        private string CopyNewProjectDataFromTemplate(string action, DirectoryInfo sourceProjectDir, FogProjectRepositoryName projectName, bool makeNew, bool templateModeCopy)
        {
            return m_projectDataCopier.CopyNewProjectDataFromTemplate(action, sourceProjectDir, projectName, makeNew, templateModeCopy);
        }

        /// <summary>
        /// Builds or finds the template directory for the given type, language and spatial
        /// reference. A validation problem is shown as a warning and turned into a null result,
        /// which callers must handle.
        /// </summary>
        public DirectoryInfo GetCreateModelTemplate(FOG.Interfaces.IFogProjectNewTemplateName templateName)
        {
            FogProjectTemplateConstructor constructor = new FogProjectTemplateConstructor() { ConfigurationManager = ConfigurationManager };
            try
            {
                return constructor.GetCreateModelTemplate(templateName);
            }
            catch (FogValidationException ex)
            {
                m_appContext.ShowWarningMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Records a project in the current user's recent list. It is skipped when no user is
        /// logged on, and an exception here does not reach the caller.
        /// </summary>
        private void AddProjectToRecentProjectsList(FOG.Interfaces.IFogProject project)
        {
            try
            {
                if (((Interfaces.IFogUserRepository)ConfigurationManager).CurrentUser != null)
                {
                    FOG.Interfaces.IFogRecentProject entry = new FogRecentProject(project.MxdFilePath);
                    ((Interfaces.IFogUserRepository)ConfigurationManager).CurrentUser.RecentProjects.AddProject(entry);
                }
            }
            catch (Exception exc)
            {
                new FOGException(Common.Properties.Resources.UNABLE_TO_ADD_PROJECT_TO_RECENT_PROJECTS_LIST, exc, true);
            }
        }

        /// <summary>
        /// Notifies the button manager first and then the event subscribers. Any exception from
        /// either is wrapped in a FOGException.
        /// </summary>
        private void CurrentProjectChanged()
        {
            try
            {
                ConfigurationManager.Extension.ButtonManager.NotifyThatCurrentProjectChanged();

                OnCurrentProjectChanged?.Invoke();
            }
            catch (Exception exc)
            {
                throw new FOGException(Common.Properties.Resources.ERROR_IN_ON_CURRENT_PROJECT_CHANAGED, exc);
            }
        }
        #endregion IFOGProjectRepository methods

        /// <summary>
        /// Compares two document ids: the last document opened in the host and the last one
        /// registered as a project document. Example: a project document A sets both ids to A, and
        /// a new document B sets only the first, so the two predicates give opposite answers.
        /// Before any registration both predicates are false.
        /// </summary>
        private class LastAndNewDocumentComparer
        {
            private string m_lastOpenedFogDocumentId = null;
            private string m_lastOpenedDocumentId = null;

            public void RegisterAnyOpenedDocument(IDocument document)
            {
                // The host document's ID is an IUID whose Value holds the id string.
                m_lastOpenedDocumentId = (string)((ESRI.ArcGIS.esriSystem.IUID)document.ID).Value;
            }

            /// <summary>
            /// Should be called when a fog document was opened only
            /// </summary>
            /// <param name="document"></param>
            public void RegisterOpenedFogDocument(IDocument document)
            {
                m_lastOpenedFogDocumentId = (string)((ESRI.ArcGIS.esriSystem.IUID)document.ID).Value;
            }

            /// <summary>
            /// True only after a project document was registered and a different document has
            /// opened since then.
            /// </summary>
            public bool IsLastOpenedDocumentNotAFogOne()
            {
                return (m_lastOpenedFogDocumentId != null)
                        && (m_lastOpenedDocumentId != m_lastOpenedFogDocumentId);
            }

            /// <summary>
            /// True only while the last opened document is the registered project document. It is
            /// false before any document has been registered.
            /// </summary>
            public bool IsLastOpenedDocumentAFogOne()
            {
                return (m_lastOpenedDocumentId != null)
                        && (m_lastOpenedDocumentId == m_lastOpenedFogDocumentId);
            }
        }

        /// <summary>
        /// Handles the host's document events for the repository. It reaches the list and comparer
        /// through a shared internal structure and changes the current project through the
        /// repository setter. It also runs an update undo task queued by a failed database update.
        /// </summary>
        private class CurrentProjectInitializerByDocumentEvents
        {
            private FogUndoUpdateTask m_onNewDocumentTask;

            /// <summary>
            /// Copies references from the repository's fields, so those fields must already be set
            /// when this constructor runs.
            /// </summary>
            public CurrentProjectInitializerByDocumentEvents(FogProjectRepository repository)
            {
                Repository = repository;

                InternalStructure = new FogProjectRepositoryInternalStructure
                {
                    FileSytem = repository.m_fileSytem,
                    LastDocumentComparer = repository.m_lastDocumentComparer,
                    ProjectList = repository.m_projectList,
                    WorkspaceLocationChecker = repository.WorkspaceLocationChecker
                };
            }

            private FogProjectRepository Repository { get; }

            public FOG.Common.ApplicationContext Context { get; set; }

            private FogProjectRepositoryInternalStructure InternalStructure { get; }
            /// <summary>
            /// Goes through the repository setter, so license, update and validation handling apply
            /// to every change made here.
            /// </summary>
            private FOG.Interfaces.IFogProject CurrentProject
            {
                get { return Repository.CurrentProject; }
                set { Repository.CurrentProject = value; }
            }
            private FOG.Interfaces.IFogConfigurationManager ConfigurationManager
            {
                get { return Repository.ConfigurationManager; }
            }

            /// <summary>
            /// Always returns false.
            /// </summary>
            public bool OnBeforeCloseDocument()
            {
                return false;
            }

            /// <summary>
            /// Clears the list's current project directly, so the repository setter and its license
            /// release are skipped. It does nothing while the extension is disabled.
            /// </summary>
            public void OnCloseProject()
            {
                if (!IsApplicationEnabled)
                {
                    return;
                }

                try
                {
                    InternalStructure.ProjectList.CurrentProject = null;
                }
                catch (Exception ex)
                {
                    Context.ShowUnknownErrorMessage(ex);
                }
            }

            /// <summary>
            /// Runs any queued undo task first. Then it records the new document and clears the
            /// current project if that document is not the project's own.
            /// </summary>
            public void OnNewDocument()
            {
                ExecuteOnNewDocumentTask();

                try
                {
                    InternalStructure.LastDocumentComparer.RegisterAnyOpenedDocument(Repository.ConfigurationManager.Application.Document);

                    if (InternalStructure.LastDocumentComparer.IsLastOpenedDocumentNotAFogOne()
                        && CurrentProject != null)
                    {
                        // Clearing through the setter also frees the license.
                        CurrentProject = null;
                    }
                }
                catch (Exception ex)
                {
                    Context.ShowUnknownErrorMessage(ex);
                }
            }

            /// <summary>
            /// Runs any queued undo task, records the opened .mxd as the configured current file,
            /// and clears a project whose document is no longer shown. If the extension is enabled,
            /// it then makes the opened project current. An unknown project type is only traced, so
            /// opening a plain map shows no error.
            /// </summary>
            public void OnOpenDocument()
            {
                ExecuteOnNewDocumentTask();

                try
                {
                    // The path of the document opened is the last of the host's templates.
                    ESRI.ArcGIS.Framework.ITemplates templates = ConfigurationManager.Application.Templates;
                    // The last template entry is used as the opened file. For a host with three
                    // templates, entry 2 is read.
                    ConfigurationManager.CurrentMxdFile = templates.get_Item(templates.Count - 1);

                    InternalStructure.LastDocumentComparer.RegisterAnyOpenedDocument(ConfigurationManager.Application.Document);

                    if (InternalStructure.LastDocumentComparer.IsLastOpenedDocumentNotAFogOne()
                        && (CurrentProject != null))
                    {
                        CurrentProject = null;
                    }

                    if (IsApplicationEnabled)
                    {
                        InitializeWithNewlyOpenedProject();
                    }
                }
                catch (UnknownProjectTypeException upta)
                {
                    System.Diagnostics.Trace.WriteLine(upta);
                }
                catch (Exception ex)
                {
                    Context.ShowUnknownErrorMessage(ex);
                }
            }

            /// <summary>
            /// Runs the pending undo task at most once. The task is cleared after any attempt,
            /// successful or not, and a failure is only shown to the user.
            /// </summary>
            private void ExecuteOnNewDocumentTask()
            {
                try
                {
                    m_onNewDocumentTask?.Execute(Context);
                }
                catch (ProjectManagement.Update.Abstract.FogProjectUpdateCriticalException ex)
                {
                    Context.ShowErrorMessage(ex.Message);
                }
                catch (Exception ex)
                {
                    Context.ShowUnknownErrorMessage(ex);
                }

                m_onNewDocumentTask = null;
            }


            /// <summary>
            /// Decides what the newly opened .mxd means. An inconsistent directory is only logged.
            /// With no user logged on, a recognized project starts the logon-with-document flow.
            /// Otherwise the project is created, added and made current, unless it already is.
            /// </summary>
            private void InitializeWithNewlyOpenedProject()
            {
                try
                {
                    var mxdFile = ConfigurationManager.CurrentMxdFile;

                    if (!InternalStructure.FileSytem.IsProjectDirectoryStructureConsistent(mxdFile))
                    {
                        string message = "OnOpenDocument: project found by mxd path " + mxdFile + " does not seem to be consistent.";
                        message += Environment.NewLine;
                        message += "The mxd file must exist and there must be the geodatabase Model.gdb and the file metadata.xml within the project directory.";
                        Log.Error(message);
                        return;
                    }

                    if (((Interfaces.IFogUserRepository)this.ConfigurationManager).CurrentUser == null)
                    {
                        // CreateProjectObject throws for unrecognized engine types, so logon is
                        // only offered for documents that are real projects.
                        if (Repository.CreateProjectObject(mxdFile) != null)
                        {
                            Repository.LogonWithCurrentDocument();
                        }
                        return;
                    }

                    // If the current project already matches the opened .mxd, nothing is reloaded.
                    if (!IsCurrentProjectOpenedInToc)
                    {
                        FOG.Interfaces.IFogProject project = Repository.CreateProjectObject(mxdFile);

                        Repository.AddProject(project);
                        CurrentProject = Repository.GetProject(mxdFile);
                    }
                }
                catch (UnknownProjectTypeException)
                {
                    // Rethrown unwrapped so OnOpenDocument can trace it without showing an error.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is wrapped in a generic exception with the open-document
                    // error text and shown by OnOpenDocument.
                    throw new Exception(Common.Properties.Resources.ERROR_IN_ON_OPEN_DOCUMENT, ex);
                }
            }

            /// <summary>
            /// Null-safe: a missing configuration manager or extension counts as disabled.
            /// </summary>
            private bool IsApplicationEnabled => (this.ConfigurationManager?.Extension?.Enabled)
                           ?? false;

            /// <summary>
            /// Compares .mxd paths case-insensitively. Any exception while reading yields false.
            /// </summary>
            private bool IsCurrentProjectOpenedInToc
            {
                get
                {
                    try
                    {
                        return (CurrentProject != null)
                               && string.Equals(CurrentProject.MxdFilePath, ConfigurationManager.CurrentMxdFile, StringComparison.OrdinalIgnoreCase);
                    }
                    catch (Exception) { }
                    return false;
                }
            }

            /// <summary>
            /// A later call replaces any task that has not run yet.
            /// </summary>
            public void SetOnNextDocumentProcessing(FogUndoUpdateTask task)
            {
                m_onNewDocumentTask = task;
            }
        }

        /// <summary>
        /// Bundles the repository state that the document event proxy shares rather than owns.
        /// </summary>
        private class FogProjectRepositoryInternalStructure
        {
            public FOG.Interfaces.IFogFileSystem FileSytem { get; set; }
            public FogProjectList ProjectList { get; set; }
            public LastAndNewDocumentComparer LastDocumentComparer { get; set; }
            public IWorkspaceLocationValidator WorkspaceLocationChecker { get; set; }
        }

        /// <summary>
        /// Accepts an .mxd only if it lies under &lt;myPC&gt;/&lt;host folder&gt;/&lt;model
        /// catalogue&gt;/&lt;subfolder&gt;/&lt;project folder&gt;. Example: myPC "C:\ws" and
        /// "C:\ws\H1\Cat\Area\P1\P1.mxd", with the catalogue folder named "Cat", pass when "Area"
        /// contains a folder "P1".
        /// </summary>
        private class WorkspaceLocationValidator : IWorkspaceLocationValidator
        {
            public FOG.Interfaces.IFogConfigurationManager ConfigurationManager { get; set; }

            public bool IsMxdInWorkspace(string mxdFileName, string myPCPath)
            {
                // A missing .mxd file or a missing myPC directory is rejected before any folder
                // scan.
                if (!File.Exists(mxdFileName) || !Directory.Exists(myPCPath))
                {
                    return false;
                }

                // Path.GetFileName on the directory path gives the name of the .mxd's own folder,
                // for example "P1".
                string projectDir = Path.GetFileName(Path.GetDirectoryName(mxdFileName));

                if (mxdFileName.StartsWith(myPCPath, StringComparison.OrdinalIgnoreCase))
                {
                    string[] hostFolders = Directory.GetDirectories(myPCPath);
                    foreach (string hostFolder in hostFolders)
                    {
                        string modelCatdir = Path.Combine(hostFolder, ConfigurationManager.RepositoryDescription.ModelCatalogueFolderName);

                        if (Directory.Exists(modelCatdir)
                            && mxdFileName.StartsWith(modelCatdir, StringComparison.OrdinalIgnoreCase))
                        {
                            string[] modelCatSubdirs = Directory.GetDirectories(modelCatdir);

                            foreach (string modelCatSubdir in modelCatSubdirs)
                            {
                                // Path checks use case-insensitive prefix matching. The project
                                // folder must sit directly inside the catalogue subfolder.
                                if (mxdFileName.StartsWith(modelCatSubdir, StringComparison.OrdinalIgnoreCase)
                                    && (Directory.GetDirectories(modelCatSubdir, projectDir, SearchOption.TopDirectoryOnly).Length > 0))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                return false;
            }
        }
    }
}
