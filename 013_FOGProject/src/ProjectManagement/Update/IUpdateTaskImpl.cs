/*
 * The perform step alone, run against a project workspace.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IUpdateTaskImpl
    {
        void Perform(IFogProjectWorkspaceName workspaceName);
    }
}
