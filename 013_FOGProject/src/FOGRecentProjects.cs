/*
 * Keeps a most-recently-used list of project file paths, capped at 20 entries and stored in the
 * current user's settings under the "Recent projects" task. Every public method first calls
 * LoadSettings. On its first call, LoadSettings fills the list from the settings and drops entries
 * whose file no longer exists. On every call, it rewrites the settings from the list through
 * SaveListIntoXml. New entries are appended at the end, so index 0 holds the oldest one, and any
 * earlier entry with the same path is removed first. Failures are swallowed and reported as null
 * or false.
 */
using System;
using System.Collections.Generic;
using Evdania.Logger;
using FOG.Interfaces;

namespace FOG.Project
{
    internal class FOGRecentProjects : IFOGRecentProjects
    {
        /// <summary>
        /// Set at the start of the first load, before any setting is read, so the list is read from
        /// the user settings at most once per instance, even if that read stops partway.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Ordered oldest first; holds at most MAX_PROJECTS_COUNT entries with distinct MxdFilePath
        /// values.
        /// </summary>
        private readonly List<IFogRecentProject> m_recentProjects = new List<IFogRecentProject>();
        private readonly IFogUser m_user;
        private const int MAX_PROJECTS_COUNT = 20;
        /// <summary>
        /// Task ID under which each path is stored as a value named "Project 0", "Project 1" and so
        /// on.
        /// </summary>
        private const string RECENT_PROJECTS_TASK_ID = "Recent projects";

        public FOGRecentProjects(IFogUser user)
        {
            m_user = user;
        }
        /// <summary>
        /// Get the list of all recent opened mxd file in an array
        /// </summary>
        /// <returns></returns>
        public IFogRecentProject[] GetAllProjects()
        {
            // Returns a new array, so callers can reorder or clear it without touching the
            // internal list; null when loading or saving fails.
            try
            {
                if (!LoadSettings())
                    return null;

                IFogRecentProject[] projectArray = new IFogRecentProject[m_recentProjects.Count];
                m_recentProjects.CopyTo(projectArray, 0);

                return projectArray;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Gets the project at the given index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IFogRecentProject GetProject(int index)
        {
            try
            {
                if (!LoadSettings())
                    return null;

                // An index outside 0..Count-1 throws ArgumentOutOfRangeException, which is caught
                // below, so null is returned instead.
                return m_recentProjects[index];
            }
            catch (Exception) { }
            return null;
        }

        /// <summary> 
        /// Add a new project to the projects list
        /// </summary>
        /// <param name="newProject"></param>
        /// <returns></returns>
        public bool AddProject(IFogRecentProject newProject)
        {
            try
            {
                if (!LoadSettings())
                    return false;

                // Removing an existing entry for the same path moves it to the end instead of
                // listing it twice. Example: with 20 entries, re-adding a listed path drops the
                // count to 19 first, so nothing else is evicted, while adding a new path evicts
                // entry 0, the oldest.
                RemoveDuplicates(newProject);
                if (m_recentProjects.Count == MAX_PROJECTS_COUNT)
                    m_recentProjects.RemoveAt(0);

                m_recentProjects.Add(newProject);
                return SaveListIntoXml();
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// removes project from list by given mxd path and saves
        /// </summary>
        /// <param name="mxdFilePath"></param>
        public bool RemoveProjectByMxdPath(string mxdFilePath)
        {
            try
            {
                if (!LoadSettings())
                    return false;
                // Removing inside foreach works here only because the method returns straight
                // after. Paths are compared with case-sensitive string equality, and with no match
                // false is returned even though LoadSettings has already saved the list.
                foreach (var project in m_recentProjects)
                {
                    if (project.MxdFilePath == mxdFilePath)
                    {
                        m_recentProjects.Remove(project);
                        return SaveListIntoXml();
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Load the recent project settings once and save the cleaned list
        /// </summary>
        /// <returns></returns>
        private bool LoadSettings()
        {
            try
            {
                if (!m_initialized)
                {
                    m_initialized = true;
                    m_recentProjects.Clear();
                    var task = m_user.Settings.Tasks.GetTaskByID(RECENT_PROJECTS_TASK_ID);

                    if (task != null)
                    {
                        for (int i = 0; i < task.SimpleProperties.Count; i++)
                        {
                            IFogRecentProject testProject = null;
                            try
                            {
                                // Each stored value is taken as a file path; an entry that fails
                                // to construct is skipped, as is one whose file does not exist.
                                testProject = new FogRecentProject(task.SimpleProperties.get_PropertyValue(i));
                            }
                            catch (Exception) { }

                            if (testProject != null && testProject.Exists)
                            {
                                // Same rule as AddProject, so a path stored twice keeps only its
                                // later position, and more than 20 stored values leave the last
                                // 20.
                                RemoveDuplicates(testProject);
                                if (m_recentProjects.Count == MAX_PROJECTS_COUNT)
                                    m_recentProjects.RemoveAt(0);
                                m_recentProjects.Add(testProject);
                            }
                        }
                    }
                }

                // Runs on every call, not only the first, so each public method rewrites the
                // stored list, which also removes entries filtered out while loading.
                return SaveListIntoXml();
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Remove project from list by given file path
        /// </summary>
        /// <param name="testProject"></param>
        private void RemoveDuplicates(IFogRecentProject testProject)
        {
            try
            {
                bool duplicatesFound;
                // The enumerator is invalid once the list changes, so each removal breaks out and
                // restarts the scan; the loop ends after a full pass finds no match.
                do
                {
                    duplicatesFound = false;
                    foreach (IFogRecentProject project in m_recentProjects)
                    {
                        if (project.MxdFilePath == testProject.MxdFilePath)
                        {
                            duplicatesFound = true;
                            m_recentProjects.Remove(project);
                            break;
                        }
                    }
                } while (duplicatesFound);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// reset recent projects options
        /// </summary>
        private bool SaveListIntoXml()
        {
            try
            {
                // All old values are cleared first so that indices no longer used do not survive;
                // a failing SetValue stops the loop and returns false before SaveSettings is
                // called.
                m_user.RemoveAllValues(RECENT_PROJECTS_TASK_ID);
                long index = 0;
                foreach (IFogRecentProject recentProject in m_recentProjects)
                {
                    try
                    {
                        m_user.SetValue(RECENT_PROJECTS_TASK_ID, "Project " + index, recentProject.MxdFilePath);
                    }
                    catch
                    {
                        return false;
                    }

                    index++;
                }
                m_user.SaveSettings();
                return true;
            }
            catch (Exception) { }
            return false;
        }
    }
}
