using System.IO;

namespace FOG.Interfaces
{
    /// <summary>
    /// Extended interface for FOG Server repository
    /// </summary>
    public interface IFOGServerRepository: IFogRepository
    {
        /// <summary>
        /// Server directory with FOG projects
        /// </summary>
        DirectoryInfo ServerDir { get; }

        /// <summary>
        /// Project can be uploaded to this server
        /// </summary>
        /// <param name="testProject"></param>
        /// <returns></returns>
        bool CanUploadProject(IFogProject testProject);

        /// <summary>
        /// Server project version for the current project in the local workspace
        /// </summary>
        /// <param name="testProject"></param>
        /// <returns></returns>
        string ServerProjectVersion(IFogProject testProject);

        /// <summary>
        /// Get server project index for this project
        /// </summary>
        /// <param name="testProject"></param>
        /// <returns></returns>
        int GetProjectIndex(IFogProject testProject);

        /// <summary>
        /// Looks up the server project index by its model file path instead of by project.
        /// </summary>
        int GetProjectIndex(string mxdFilePath);

        /// <summary>
        /// Get the excising project by its model path 
        /// </summary>
        /// <param name="mxdFilePath"></param>
        /// <returns></returns>
        IFogProject GetProject(string mxdFilePath);

        /// <summary>
        /// Reload new workspace on the server side
        /// </summary>
        /// <param name="serverDir"></param>
        /// <param name="workspacePath"></param>
        /// <returns></returns>
        bool ReloadServerWorkspace(DirectoryInfo serverDir, string workspacePath);


        /// <summary>
        /// Check if new project with the same model name exists already in ths repository
        /// </summary>
        /// <param name="testProject"></param>
        /// <param name="newModelName"></param>
        /// <returns></returns>
        bool ContainsByTheSamePath(IFogProject testProject, string newModelName);

        /// <summary>
        /// Compares the GUIDs of two projects to tell whether they are the same project.
        /// </summary>
        bool EqualGUIDs(IFogProject testProject1, IFogProject testProject2);

        /// <summary>
        /// Maps a server project to its path in the local workspace.
        /// </summary>
        string GetLocalPathFromServerProject(IFogProject serverProject);

        /// <summary>
        /// Builds the server path a local project would get under the given new model name.
        /// </summary>
        string GetServerPathFromLocalProject(IFogProject testProject, string newModelName);
    }
}
