/*
 * Stores and retrieves recently used paths per task in the user's settings, all under one shared
 * section. It also remembers the latest path in a general entry.
 */
using System.IO;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    internal class FogRecentPaths : IFOGRecentPaths
    {
        private readonly IFogUser m_user;

        private const string RECENT_PROJECTS_TASK_ID = "Recent paths";

        private const string GENERAL_PATH = "General";

        public FogRecentPaths(IFogUser user)
        {
            m_user = user;
        }

        #region IFOGRecentPaths Members

        public void SetLastPath(string individualTask, string path)
        {
            // Paths that exist neither as a file nor as a directory are ignored, so neither the
            // task entry nor the general entry changes.
            if (File.Exists(path) || Directory.Exists(path))
            {
                m_user.SetValue(RECENT_PROJECTS_TASK_ID, individualTask, path);
                LastUsedGeneralPath = path;
            }
        }

        public string LastUsedPath(string individualTask)
        {
            return m_user.GetValue(RECENT_PROJECTS_TASK_ID, individualTask, null);
        }

        public string LastUsedGeneralPath
        {
            // The general entry lives in the same section as the task entries, so a task named
            // General shares it.
            get { return m_user.GetValue(RECENT_PROJECTS_TASK_ID, GENERAL_PATH, null); }
            set { m_user.SetValue(RECENT_PROJECTS_TASK_ID, GENERAL_PATH, value); }
        }

        #endregion
    }
}
