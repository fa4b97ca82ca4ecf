/*
 * Remembers the last used path for each named task, plus one general path.
 */
namespace FOG.Interfaces
{
public interface IFOGRecentPaths
{
    void SetLastPath(string individualTask, string path);
    string LastUsedPath(string individualTask);

    string LastUsedGeneralPath{get;set;}
}    
}
