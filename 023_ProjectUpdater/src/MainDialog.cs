/*
 * Main window that lets the user pick a geodatabase workspace and run the selected project updater
 * on it. The view binds to a ProjectDatabaseUpdator. The update button starts a BackgroundWorker
 * whose DoWork runs the update on a separate STA thread and reports progress to the bar. On
 * completion the worker either shows an error or hands the updater's log to ReportResults, and the
 * main grid stays disabled until then.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using FOG.Common;
using FOG.Common.ArcGisSystem.Dialogs;
using FOG.Common.ProgressBars;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Gui;

namespace ProjectUpdater
{
    /// <summary>
    /// Логика взаимодействия для MainDialog.xaml
    /// </summary>
    public partial class MainDialog : Window
    {
        public MainDialog()
        {
            // Set before InitializeComponent, so resource lookups made while the window is built
            // use the culture from FogCultureProvider.
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            InitializeComponent();
            // Field initializers run before the constructor body, so the updater already exists
            // here, and its constructor throws if no updater plugin is found.
            DataContext = m_databaseUpdator;
        }

        private readonly ProjectDatabaseUpdator m_databaseUpdator = new ProjectDatabaseUpdator();

        private void btnOpenGdb_Click(object sender, RoutedEventArgs e)
        {
            OpenWorkspaceDialog dialog = new OpenWorkspaceDialog();
            if (dialog.OpenWorkspace(Properties.Resources.OPEN_GDB_WORKSPACE_DIALOG_PROMPT))
                m_databaseUpdator.WorkspacePath = dialog.Workspace?.PathName ?? string.Empty;
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The 0 to 100 range matches the ProgressPercentage values the worker reports.
            mainProgressBar.Minimum = 0.0;
            mainProgressBar.Value = 0.0;
            mainProgressBar.Maximum = 100.0;
            ExecuteViaWorker();
        }

        private void ExecuteViaWorker()
        {
            DatabaseUpdateBackgroundWorker dbUpdateWorker = new DatabaseUpdateBackgroundWorker {Parent = this};
            dbUpdateWorker.ExecuteViaWorker(m_databaseUpdator);
        }

        private class DatabaseUpdateBackgroundWorker
        {
            public MainDialog Parent { get; set; }

            public System.Windows.Controls.ProgressBar MainProgressBar => Parent.mainProgressBar;

            public void ExecuteViaWorker(ProjectDatabaseUpdator databaseUpdator)
            {
                m_worker.WorkerReportsProgress = true;
                m_worker.WorkerSupportsCancellation = false;
                // The updater's progress goes through this worker, so reports arrive via
                // ProgressChanged on the UI thread that created it.
                databaseUpdator.ProgressBar = new BackgroundWorkerProgressBar {Worker = m_worker};
                m_worker.DoWork +=
                    (workSender, workArgs) =>
                    {
                        Exception threadError = null;
                        // DoWork runs on a pool thread, so the update runs on a new thread set to
                        // STA, and DoWork blocks on Join until that thread ends.
                        ThreadStart ts = () =>
                        {
                            try
                            {
                                ProjectDatabaseUpdator updatorResult = (ProjectDatabaseUpdator) workArgs.Argument;
                                updatorResult.Update(updatorResult.CurrentUpdator);
                                workArgs.Result = updatorResult;
                            }
                            catch (Exception ex)
                            {
                                threadError = ex;
                            }
                        };
                        Thread thread = new Thread(ts);
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                        thread.Join();
                        // ExceptionDispatchInfo rethrows with the original stack trace, and
                        // BackgroundWorker hands the exception to RunWorkerCompleted as e.Error.
                        if (threadError != null)
                            ExceptionDispatchInfo.Capture(threadError).Throw();
                    };
                m_worker.RunWorkerCompleted += OnUpdateWorkCompleted;
                m_worker.ProgressChanged +=
                    (workSender, workArgs) => { MainProgressBar.Value = workArgs.ProgressPercentage; };
                Parent.SetWaitingForResults(true);
                m_worker.RunWorkerAsync(databaseUpdator);
            }

            private void OnUpdateWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // Re-enabled first, so the window is usable again on both the error and the
                // success path.
                Parent.SetWaitingForResults(false);
                // Update logs its own exceptions, so an error here comes from the rest of the
                // thread body, such as a failed cast of the argument.
                if (e.Error != null)
                {
                    ((App)App.Current).ShowCriticalException(e.Error);
                    return;
                }
                ProjectDatabaseUpdator updatorResult = (ProjectDatabaseUpdator) e.Result;
                Parent.ReportResults(updatorResult);
            }

            private readonly BackgroundWorker m_worker = new BackgroundWorker();
        }

        private void SetWaitingForResults(bool wait)
        {
            mainGrid.IsEnabled = !wait;
        }

        private void ReportResults(ProjectDatabaseUpdator databaseUpdater)
        {
            // An empty log means the update produced no messages, and otherwise the log is parsed
            // into a report shown modally over this window.
            if (databaseUpdater.Log.EntriesCount == 0)
            {
                ((App)App.Current).ShowInfoMessage(ProjectUpdater.Properties.Resources.PROJECT_IS_UPDATED_WITHOUT_MESSAGES);
            }
            else
            {
                EventLogParser parser = new EventLogParser();
                parser.ParseLog(databaseUpdater.Log);
                ResultsDialog resultDialog = new ResultsDialog {Owner = this, LogReport = parser.Report};
                resultDialog.ShowDialog();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
