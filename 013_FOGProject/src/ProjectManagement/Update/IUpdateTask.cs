/*
 * A named update step that runs on a workspace and writes to a log.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IUpdateTask
    {
        void Perform(IFogProjectWorkspaceName workspaceName);

        IEventLog Log { get; set; }

        string TaskName { get; }
    }
}
