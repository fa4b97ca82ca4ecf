/*
 * Runs a task by casting it to IUpdateTaskImpl and calling Perform; the method is virtual so
 * subclasses can wrap that call.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class TaskExecutor
    {
        public virtual void PerformTask(IUpdateTask task, IFogProjectWorkspaceName workspaceName)
        {
            ((IUpdateTaskImpl) task).Perform(workspaceName);
        }
    }
}
