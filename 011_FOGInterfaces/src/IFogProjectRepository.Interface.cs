using System.IO;
using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
    /// <summary>
    /// Directories, the multi-user mode and project lifecycle commands.
    /// </summary>
    public interface IFogProjectRepository : IFogRepository
    {
        DirectoryInfo WorkspaceDir { get; }

        DirectoryInfo ExternalDir { get;}
        
        DirectoryInfo ServerDir { get; }
        
        bool MultiUserMode { get; }

        /// <summary>
        /// Returns whether the recent projects were loaded.
        /// </summary>
        bool LoadRecentProjects();


        void EditProject();

        void OpenProject();

        void CloseProject();

        /// <summary>
        /// Multi-user mode: copies a project of the server folder into the workspace and opens
        /// it, or copies a workspace project back to the server folder.
        /// </summary>
        void DownloadProject();

        void UploadProject();
        
        /// <summary>
        /// The copy's map document file name is returned through the out parameter.
        /// </summary>
        void CopyProject(IFogProject sourceProject, out string projectCopyMxdFileName);

        /// <summary>
        /// Logon and Logoff handle the user session.
        /// </summary>
        void Logon();

        void Logoff();


        /// <summary>
        /// Returns whether the cut succeeded.
        /// </summary>
        bool CutProject(IFogProject sourceProject);

        void CreateNewProject();
 
        /// <summary>
        /// Project for the map document path.
        /// </summary>
        IFogProject GetProject(string mxdFilePath);

        /// <summary>
        /// Raised when the current project has changed and before a project closes.
        /// </summary>
        event IFOGProjectRepository_CurrentProjectChangedEventHandler OnCurrentProjectChanged;

        event IFOGProjectRepository_BeforeProjectClosedEventHandler OnBeforeProjectClosed;


        /// <summary>
        /// Directory of the template used to create a new model.
        /// </summary>
        DirectoryInfo GetCreateModelTemplate(IFogProjectNewTemplateName templateName);
    }
}
