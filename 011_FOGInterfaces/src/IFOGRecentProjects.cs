/*
 * A list of recent projects that are read by index, added, or removed by the path of their map
 * document.
 */
namespace FOG.Interfaces
{
public interface IFOGRecentProjects
{
    IFogRecentProject[] GetAllProjects();
    IFogRecentProject GetProject(int index);
    bool AddProject(IFogRecentProject newProject);
    bool RemoveProjectByMxdPath(string mxdFilePath);
}    
}
