/*
 * Holds the state of one project update and runs it. The constructor loads the available updaters
 * and preselects the first, and WorkspacePath and CurrentUpdator raise change notifications for
 * the bound dialog. Update makes the workspace writable and backs up its parent directory. It then
 * opens the workspace as a file geodatabase, works out the project language and hands a workspace
 * name to the updater before calling Perform. Any exception inside Update becomes a critical log
 * entry, so callers read the outcome from Log instead of catching exceptions.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Backup;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ProjectUpdater.Properties;
using ProjectUpdater.Updaters;

namespace ProjectUpdater
{
    /// <summary>
    /// Функциональность обновлений структуры проекта GDB.
    /// </summary>
    /// <remarks>
    /// Функциональность представлена выбором типа проекта и обработчика обновления, а также выполнением непосредственной обработкой обновления.
    /// </remarks>
    public class ProjectDatabaseUpdator : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// Path of the file geodatabase to update, set from the dialog.
        /// </summary>
        private string m_workspacePath;

        private IFogExternalProjectUpdator m_currentUpdator;

        public ProjectDatabaseUpdator()
        {
            ProjectUpdaterCollector updatorCollector = new ProjectUpdaterCollector();
            updatorCollector.CollectAvailableProjectFactories();
            Updators = updatorCollector.ToCollection();
            // Updators is sorted by caption descending, so this is the updater with the highest
            // caption, and the collector throws before an empty list could reach here.
            CurrentUpdator = Updators.FirstOrDefault();
        }

        public string WorkspacePath
        {
            get
            {
                return m_workspacePath;
            }
            set
            {
                // The helper receives both events and stores the value through the given setter.
                PropertyChanged.SetPropertyValue(PropertyChanging, value,
                                                 () => WorkspacePath, newValue => m_workspacePath = newValue);
            }
        }

        public ObservableCollection<IFogExternalProjectUpdator> Updators { get; set; }

        public IFogExternalProjectUpdator CurrentUpdator
        {
            get
            {
                return m_currentUpdator;
            }
            set
            {
                PropertyChanged.SetPropertyValue(PropertyChanging, value,
                                                 () => CurrentUpdator, newValue => m_currentUpdator = newValue);
            }
        }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Set by Update: to the updater's log after Perform, or to a new SimpleEventLog when an
        /// error occurs and no log exists yet.
        /// </summary>
        public IEventLog Log { get; private set; }

        public void Update(IFogExternalProjectUpdator currentUpdater)
        {
            try
            {
                // Done before the backup and the update, which both work on files under this path.
                FileSystemContext.Default.MakeDirectoryWritableWithSubdirectories(WorkspacePath);
                // Two weights, one for each CreateShareCoverer call below in order: 1 for the
                // backup, then 3 for the update.
                ProgressBar.PrepareWeightedTaskSharing(new[] {1, 3});
                using (IFogProgressBar progress = ProgressBar.CreateShareCoverer())
                {
                    DoBackup(progress);
                }
                IWorkspace workspace = GdbUtils.OpenWorkspaceFromFile(WorkspacePath, WorkspaceType.File);
                using (IFogProgressBar progress = ProgressBar.CreateShareCoverer())
                {
                    currentUpdater.ProgressBar = progress;
                    // The metadata language comes first. Without it MugeaProject falls back to en
                    // and HystemExtran7 to de, and other types throw, which ends up in the log.
                    CultureInfo workspaceLanguage = GetProjectLanguage(workspace) ??
                                                    GetDefaultProjectLanguage(currentUpdater.ProjectType);
                    currentUpdater.WorkspaceName = new FogProjectWorkspaceName(workspace,
                                                                                                 currentUpdater
                                                                                                     .ProjectType,
                                                                                                 workspaceLanguage,
                                                                                                 currentUpdater.DatabaseVersion,
                                                                                                 null);
                    // Cleared so the log holds only this run's entries.
                    if (currentUpdater.Log != null)
                        currentUpdater.Log.Clear();
                    currentUpdater.Perform();
                    // Log is replaced only after Perform returns, so on an exception it keeps its
                    // earlier value.
                    Log = currentUpdater.Log;
                }
            }
            catch (Exception ex)
            {
                // On a first failing run a new log is created, and if an earlier run already set
                // Log, the entry is added to that log.
                if (Log == null)
                    Log = new SimpleEventLog();
                Log.AddEntry(Properties.Resources.UNKNOW_TASK, ex.ToString(), EventType.Critical);
            }
        }

        private CultureInfo GetProjectLanguage(IWorkspace workspace)
        {
            // A missing metadata file or an empty Language value gives null, so the caller falls
            // back to the project type's default.
            string metafileName = new FogMetadataFileLocator().GetMetadataFilePath(workspace.PathName);
            if (!FileSystemContext.Default.FileExists(metafileName))
                return null;
            string metafileLanguagePropertyValue =
                new FogMetadataExternalEditor(metafileName).ReadSingleProperty("Language");
            if (string.IsNullOrEmpty(metafileLanguagePropertyValue))
                return null;
            // A value that isn't a known culture name makes the constructor throw
            // CultureNotFoundException, which Update logs.
            return new CultureInfo(metafileLanguagePropertyValue);
        }

        private CultureInfo GetDefaultProjectLanguage(ProjectTypes projectType)
        {
            switch (projectType)
            {
                case ProjectTypes.MugeaProject:
                    return new CultureInfo("en");
                case ProjectTypes.HystemExtran7:
                    return new CultureInfo("de");
                default:
                    throw new ArgumentOutOfRangeException("projectType");
            }
        }

        /// <summary>
        /// Example: WorkspacePath D:\Projects\A\model.gdb passes the check with D:\Projects\A, and
        /// the strategy takes the same parent and backs up D:\Projects\A, filtered by the invariant
        /// repository layout.
        /// </summary>
        private void DoBackup(IFogProgressBar progressBar)
        {
            string workspaceDir = Path.GetDirectoryName(WorkspacePath);
            // A workspace at a drive root has no parent directory and stops the update before any
            // backup.
            if (string.IsNullOrEmpty(workspaceDir))
                throw new Exception("Can't get parent directory of workspace");
            var backuper = new FogExternalProjectBackupStrategy
                           {BackupFilesFilter = new BackupProjectFilesFilter {RepositoryLayout = new FogInvariantRepositoryDescription()}
                           };
            backuper.Backup(WorkspacePath, progressBar);
        }

#region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

#endregion
    }
}
