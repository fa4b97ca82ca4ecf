using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using log4net;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class represents FOG project list.
    /// </summary>
    internal sealed class FogProjectList
    {
        #region Properties

        /// <summary>
        /// This property represents the list of projects.
        /// </summary>
        public IList<IFogProject> Projects { get; private set; }

        #endregion

        /// <summary>
        /// This method creates a FOG project list object.
        /// </summary>
        public FogProjectList()
        {
            Projects = new List<IFogProject>();
        }

        /// <summary>
        /// This method gets a project instance based in an MXD file path.
        /// </summary>
        /// <param name="mxdFilePath">The path.</param>
        /// <returns>A <see cref="IFogProject"/> instance.</returns>
        public IFogProject GetProject(string mxdFilePath)
        {
            // Projects are matched by exact, case-sensitive MXD path; null entries in the list are
            // skipped, and the first match wins.
            return Projects.FirstOrDefault(project => project != null && string.Equals(project.MxdFilePath, mxdFilePath));
        }

        /// <summary>
        /// This method defines whether the list contains a given project.
        /// </summary>
        /// <param name="project">The given project.</param>
        /// <returns>True if the project is listed, false otherwise.</returns>
        public bool Contains(IFogProject project)
        {
            // A null project is never reported as listed.
            return (project != null) && Contains(project.MxdFilePath);
        }

        /// <summary>
        /// This method defines whether the list contains a given project.
        /// </summary>
        /// <param name="mxdFileName">The name of the project.</param>
        /// <returns>True if the project is listed, false otherwise.</returns>
        public bool Contains(string mxdFileName)
        {
            return GetProject(mxdFileName) != null;
        }

        /// <summary>
        /// This method adds a project to the list.
        /// </summary>
        /// <param name="project">The project to be added.</param>
        /// <exception cref="ArgumentNullException">Thrown if the argument is null.</exception>
        public void AddProject(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            // A project with the same MXD path as a listed one is not added twice; the listed
            // instance has its metadata reloaded instead.
            IFogProject existingProject = GetProject(project.MxdFilePath);
            if (existingProject == null)
            {
                // Metadata is updated before the project is listed, so a failure here leaves the
                // list unchanged.
                project.Metadata.Update(false);
                Projects.Add(project);
            }
            else
            {
                existingProject.Metadata.Reload();
            }
        }

        /// <summary>
        /// This method deletes an existing project.
        /// </summary>
        /// <param name="project">The project that shall be deleted.</param>
        /// <exception cref="ArgumentNullException">Thrown if the argument is null.</exception>
        public void DeleteProject(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            try
            {
                // A failed delete is tolerated when the project folder is already gone or holds no
                // files directly inside it; otherwise the original exception is rethrown and the
                // project stays listed.
                project.DeleteProject();
            }
            catch (Exception)
            {
                if (System.IO.Directory.Exists(project.ProjectPath) && System.IO.Directory.GetFiles(project.ProjectPath).Length > 0)
                {
                    throw;
                }
            }
            // Removal uses the list's own equality, not the MXD path lookup used by GetProject.
            Projects.Remove(project);
        }

        /// <summary>
        /// This method clear all the projects whithin the inner list.
        /// </summary>
        public void Clear()
        {
            Projects.Clear();
            // The field is cleared directly, so clearing the list neither closes the current
            // project nor raises OnCurrentProjectChanged.
            AssignCurrentProject(null);
        }

        /// <summary>
        /// This method gets the total number of projects.
        /// </summary>
        public int ProjectsCount
        {
            get { return Projects.Count; }
        }

        private IFogProject m_currentProject;

        /// <summary>
        /// This property encapsulates the currently loaded project.
        /// </summary>
        public IFogProject CurrentProject
        {
            get { return m_currentProject; }
            set
            {
                // Setting null closes the current project, if any, and always raises
                // OnCurrentProjectChanged, even when nothing was loaded.
                if (value == null)
                {
                    UnloadCurrentProject();
                    return;
                }
                LoadNewProject(value);
            }
        }

        private void AssignCurrentProject(IFogProject project)
        {
            m_currentProject = project;
        }

        private void UnloadCurrentProject()
        {
            // OnBeforeProjectClosed fires only on this path, not when LoadNewProject replaces one
            // project with another.
            if (CurrentProject != null)
            {
                BeforeProjectClosed();
                CurrentProject.CloseProject();
            }
            AssignCurrentProject(null);
            CurrentProjectChanged();
        }

        private void LoadNewProject(IFogProject project)
        {
            // Assigning the current project again, or a project not in the list, is ignored
            // silently and raises no event.
            if (project.Equals(CurrentProject) || !Contains(project))
            {
                return;
            }
            project.UpdateProjectUiCulture();
            // The new project is loaded before the old one is closed; if loading throws, the
            // previous project stays current.
            project.LoadProject();
            if (m_currentProject != null)
            {

                m_currentProject.CloseProject();
            }
            AssignCurrentProject(project);
            CurrentProjectChanged();
        }

        /// <summary>
        /// This event is thrown when the current project has changed.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler OnCurrentProjectChanged;

        /// <summary>
        /// Handlers are invoked on the calling thread.
        /// </summary>
        private void CurrentProjectChanged()
        {
            if (OnCurrentProjectChanged != null)
            {
                OnCurrentProjectChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This event is raised before the project is about to close.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler OnBeforeProjectClosed;

        private void BeforeProjectClosed()
        {
            if (OnBeforeProjectClosed != null)
            {
                OnBeforeProjectClosed(this, EventArgs.Empty);
            }
        }
    }
}
