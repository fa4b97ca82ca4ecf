/*
 * Lets the user choose a MapInfo directory and a special-profile file, creates a new project, and
 * runs the ALLAZO import into that project once it becomes current. CreateProjectAndImport stores
 * the chosen paths and the previous project path in fields, then subscribes
 * OnCurrentProjectChanged around the call to CreateNewProject. The handler reads those fields, so
 * they must be set before the subscription. The handler ignores change events that leave the
 * project path unchanged. On the first real switch it unsubscribes itself and starts the import.
 */
using System.IO;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    /// <summary>
    /// Creates a new project and runs the ALLAZO import into it once that project becomes
    /// current.
    /// </summary>
    public class AllazoCreateProjectAndImportFromMapInfoWorkflow
    {
        private readonly IBelnoTra m_extension;

        public AllazoCreateProjectAndImportFromMapInfoWorkflow(IBelnoTra extension)
        {
            m_extension = extension;
            // The same stored delegate is used for every subscribe and unsubscribe, so each
            // removal matches the handler that was added.
            m_currentProjectChangedEventHandler = OnCurrentProjectChanged;
        }


        public void CreateProjectAndImport()
        {
            // The fields are cleared first so that a cancelled dialog leaves no paths from an
            // earlier run behind.
            m_path = null;
            m_specialProfileIdbfPath = null;
            string lastPath = m_extension.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath("AllazoImport");
            string specialProfileIdbfPath = m_extension.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath("AllazoImportSpecialProfile");

            using (var dialog = new AllazoMapinfoImportDialog())
            {
                // The dialog is prefilled only with remembered paths that still exist on disk.
                if (Directory.Exists(lastPath))
                {
                    dialog.MapinfoDirectoryPath = lastPath;
                }
                if (File.Exists(specialProfileIdbfPath))
                {
                    dialog.SpecialProfileFilePath = specialProfileIdbfPath;
                }
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                m_path = dialog.MapinfoDirectoryPath;
                m_specialProfileIdbfPath = dialog.SpecialProfileFilePath;
            }
            // The selections are checked after the dialog closes; a null or empty path fails
            // Directory.Exists or File.Exists and leads to the matching exception here.
            if (!Directory.Exists(m_path))
            {
                throw new DirectoryNotFoundException("Verzeichnis " + m_path + " existiert nicht.");
            }
            if (!File.Exists(m_specialProfileIdbfPath))
            {
                throw new FileNotFoundException("Datei " + m_specialProfileIdbfPath + " existiert nicht");
            }
            // The recent paths are stored and saved only after both checks pass, so an invalid
            // choice is never remembered.
            m_extension.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath("AllazoImport", m_path);
            m_extension.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath("AllazoImportSpecialProfile", m_specialProfileIdbfPath);
            m_extension.ConfigurationManager.CurrentUser.SaveSettings();

            // The previous path is null when no project is open; the handler compares against it
            // to tell a real switch from other change notifications.
            m_oldProjectPath = m_extension.ProjectRepository.CurrentProject?.ProjectPath;

            // The handler is subscribed only for the duration of CreateNewProject. The finally
            // block removes it even if creation throws, so a later, unrelated project change
            // cannot trigger an import.
            m_extension.ProjectRepository.OnCurrentProjectChanged += m_currentProjectChangedEventHandler;
            try
            {
                m_extension.ProjectRepository.CreateNewProject();
            }
            finally
            {
                m_extension.ProjectRepository.OnCurrentProjectChanged -= m_currentProjectChangedEventHandler;
            }
        }

        private void OnCurrentProjectChanged()
        {
            // When both paths are equal, including when both are null, no new project has become
            // current, so the handler waits for a later event.
            if (m_extension.ProjectRepository.CurrentProject?.ProjectPath == m_oldProjectPath)
            {
                return;
            }

            IFogProject newProject = m_extension.ProjectRepository.CurrentProject;
            if (newProject == null)
                return;

            // The handler unsubscribes before importing, so the import runs at most once even if
            // the import itself raises further change events.
            m_extension.ProjectRepository.OnCurrentProjectChanged -= m_currentProjectChangedEventHandler;

            // The import reads m_path and m_specialProfileIdbfPath, which were set in
            // CreateProjectAndImport before the subscription.
            var manager = new MapInfoAllazoImportManager(newProject.Structure);
            manager.Import(m_path, m_specialProfileIdbfPath);
        }

        private string m_oldProjectPath;
        private string m_path;
        private string m_specialProfileIdbfPath;
        private readonly IFOGProjectRepository_CurrentProjectChangedEventHandler m_currentProjectChangedEventHandler;
    }
}
