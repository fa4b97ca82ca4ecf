/*
 * A single check of an mxd file name against a given path.
 */
namespace FOG.Project
{
    public interface IWorkspaceLocationValidator
    {
        bool IsMxdInWorkspace(string mxdFileName, string myPCPath);
    }
}
