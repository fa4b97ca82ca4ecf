/*
 * Runs an interactive project update. After checking its required properties and asking the user
 * to confirm, it backs up the project, opens the project's file-system workspace, obtains an
 * updater from the configuration manager and runs it. It then shows the parsed log as a text
 * message. The backup and update stages run under one status-bar progress bar shared by two
 * coverers created in that order. ProjectRepository and Context must be set before
 * UpdateProjectWithBackup is called, and Log and BackupFilePath are filled as side effects of the
 * run. CreateUndoTask uses the same backup-file filter as the backup.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Abstract;
using FOG.Project.ProjectManagement.Update.Backup;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Automates update procedure in FOG.
    /// </summary>
    internal class FogProjectUpdaterWorkflow
    {
        /// <summary>
        /// Required; Validate throws InvalidOperationException if it is null.
        /// CreateBackupFilesFilter also reads its ConfigurationManager.
        /// </summary>
        public FogProjectRepository ProjectRepository { get; set; }

        public ApplicationContext Context { get; set; }

        /// <summary>
        /// Gets a log that was created during update procedure.
        /// </summary>
        public IEventLog Log { get; private set; }

        /// <summary>
        /// Set by DoBackup from the backup strategy. It stays null if no backup has finished.
        /// </summary>
        public string BackupFilePath { get; private set; }

        /// <summary>
        /// Throws UserCanceledException unless the user answers Yes. It throws
        /// FogProjectUpdateCriticalException when the resulting log has a critical entry, but only
        /// after the report has already been shown and the backup written.
        /// </summary>
        public void UpdateProjectWithBackup(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            // Also respects ProjectManagerApi.UpdateLegacyProject critical requirement for context parameter.
            this.Validate();

            // Ask the user whether he really wants to update this project.
            var requestTextTemplate = Resources.PROJECT_REQUIRES_UPDATE_TEMPLATE;
            var requestText = string.Format(requestTextTemplate, project.Metadata.ModelName);
            var answer = this.Context.ShowMessage(requestText, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer != DialogResult.Yes)
            {
                // Cancelling here happens before any backup or workspace access, so nothing on
                // disk has changed.
                throw new UserCanceledException();
            }

            this.TryUpdateProjectWithBackup(project);

            // Critical entries come from updater tasks that failed; PerformTask records each
            // exception as a Critical entry instead of rethrowing it.
            var hasCriticalErrors = Log.Any(e => e.Type == EventType.Critical);
            if (hasCriticalErrors)
            {
                throw new FogProjectUpdateCriticalException();
            }
        }

        private void Validate()
        {
            if (ProjectRepository == null)
            {
                throw new InvalidOperationException("ProjectRepository is not specified");
            }

            if (this.Context == null)
            {
                throw new InvalidOperationException("Context is not specified");
            }
        }

        private void TryUpdateProjectWithBackup(IFogProject project)
        {
            string projectPath = project.ProjectPath;

            using (IFogProgressBar multiProgressBar = new ArcMapStatusBarProgressBar(this.Context.Application.StatusBar))
            {
                // Backup process (one point at the end of whole process).
                int[] tasksWeights = { 1, 3 };
                // Weight 1 belongs to the first coverer (backup) and weight 3 to the second
                // (update), matching the order in which they are created below.
                multiProgressBar.PrepareWeightedTaskSharing(tasksWeights);

                // The backup must finish before the update starts. If it throws, the update never
                // runs and the exception propagates.
                using (var backupProgressBar = multiProgressBar.CreateShareCoverer())
                {
                    this.DoBackup(projectPath, backupProgressBar);
                }

                using (var updateProgressBar = multiProgressBar.CreateShareCoverer())
                {
                    this.DoUpdate(project, updateProgressBar);
                }
            }

            // Convert the report to the string to show it on window.
            var logParser = new EventLogParser();
            // Parsing happens after the progress bar is disposed. It relies on DoUpdate having set
            // Log.
            logParser.ParseLog(this.Log);
            // The report is shown in its plain text form, over the application window.
            this.Context.ShowInfoMessage(logParser.Report.MainMessage + Environment.NewLine + logParser.Report.ConvertReportItemsToString());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We do want to trap all of them, real or programming, to provide valuable information for the user.")]
        private void DoBackup(string projectPath, IFogProgressBar progressBar)
        {
            // The filter comes from CreateBackupFilesFilter, the same source CreateUndoTask uses,
            // so backup and undo work with the same set of files.
            var backupStrategy = new FogInternalProjectBackupStrategy() 
            {
                BackupFilesFilter = this.CreateBackupFilesFilter()
            };
            backupStrategy.Backup(projectPath, progressBar);
            this.BackupFilePath = backupStrategy.BackupFilePath;
        }

        private void DoUpdate(IFogProject project, IFogProgressBar progressBar)
        {
            // OpenWorkspaceFromProjectDatabase already throws on a missing path. This check covers
            // a null result from opening the workspace.
            IWorkspace workspace = this.OpenWorkspaceFromProjectDatabase(project);
            if (workspace == null)
            {
                throw new Exception("Failed to access project workspace");
            }

            {
                // The finally block releases the workspace COM object even when the updater
                // throws. The object stays alive until Perform returns because it is passed into
                // FogProjectWorkspaceName.
                try
                {
                    var workspacePath = workspace.PathName;

                    // The user can delete, for example, the description files.
                    FileSystemContext.Default.MakeDirectoryWritableWithSubdirectories(workspacePath);

                    IFogConfigurationManager configManager = this.ProjectRepository.ConfigurationManager;
                    if (configManager == null)
                    {
                        throw new Exception("Failed to access configuration manager via project repository");
                    }

                    if (configManager.Extension == null)
                    {
                        throw new Exception("Failed to access extension via configuration manager");
                    }

                    // The configuration manager must also implement IFogProjectUpdaterFactory;
                    // otherwise this cast throws InvalidCastException.
                    IFogProjectUpdator updator = ((IFogProjectUpdaterFactory)configManager).CreateUpdater(project, this.Context);
                    updator.ProgressBar = progressBar;
                    // Metadata.ProjectDatabaseVersion is passed as the version before the update,
                    // next to the project's current DatabaseVersion.
                    updator.WorkspaceName = new FogProjectWorkspaceName(
                        workspace, 
                        project.ProjectType, 
                        project.GetLanguage(), 
                        project.DatabaseVersion,
                        project.Metadata.ProjectDatabaseVersion);

                    // Clearing entries left from an earlier run keeps the report and the
                    // critical-error check limited to this update.
                    if (updator.Log != null)
                    {
                        updator.Log.Clear();
                    }

                    updator.Perform();

                    // Log is assigned only if Perform returns normally. If Perform throws, the
                    // previous value remains.
                    this.Log = updator.Log;
                }
                finally
                {
                    CommonUtils.ReleaseComObject(workspace);
                }
            }
        }

        /// <summary>
        /// Opens workspace from the project database.
        /// </summary>
        /// <param name="project">Project.</param>
        /// <returns>Workspace.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We do want to trap all of them, real or programming, to provide valuable information for the user.")]
        private IWorkspace OpenWorkspaceFromProjectDatabase(IFogProject project)
        {
            string workspacePath = project.GetModelDatabasePath();
            // The path must be non-empty and an existing directory, because the database is opened
            // as a file-system workspace.
            if (string.IsNullOrEmpty(workspacePath) || !FileSystemContext.Default.DirectoryExists(workspacePath))
            {
                throw new Exception("Workspace path is not specified or invalid");
            }

            return workspacePath.OpenWorkspaceFromFile(WorkspaceType.FileSystem);
        }

        /// <summary>
        /// Needs ProjectRepository to be set, since the filter is built from its configuration
        /// manager.
        /// </summary>
        public FogUndoUpdateTask CreateUndoTask(IFogProject project, string backupProjectPath)
        {
            var undoProjectUpdateTask = new FogUndoUpdateTask()
            {
                ProjectPath = project.ProjectPath, // New project path was automatically set during new project opening.
                BackupProjectPath = backupProjectPath,
                BackupFilesFilter = this.CreateBackupFilesFilter(),
            };
            return undoProjectUpdateTask;
        }

        /// <summary>
        /// Gets filter that contains information about the files that present in both projects
        /// just before update and freshly initialized project and describes what the backup files
        /// from the first project should be used to overwrite the new project.
        /// </summary>
        /// <returns>Backup project filter.</returns>
        private FogProjectFileFilter CreateBackupFilesFilter()
        {
            // The configuration manager and its Extension are dereferenced without checks here, so
            // both must be available.
            var configurationManager = this.ProjectRepository.ConfigurationManager;

            return new BackupProjectFilesFilter()
            {
                RepositoryLayout = new FogRepositoryDescription(configurationManager.Extension.ApplicationDescription) 
            };
        }
    }
}
