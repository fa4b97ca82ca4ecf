/*
 * Two ways of running an update subtask. CompositeUpdateTask.PerformTask gives a child task the
 * composite's log, and turns any exception from the child into a Critical entry under the child's
 * name. DatabaseEditingTaskExecutor wraps the base executor's run in a workspace edit session and
 * edit operation. It saves both on success, and on failure it discards the edits and rethrows.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    #region Using Directives

    using System;

    using ESRI.ArcGIS.Geodatabase;

    #endregion

    public abstract class CompositeUpdateTask : ProjectUpdateSubTask
    {
        protected void PerformTask(IUpdateTask task, IFogProjectWorkspaceName workspace)
        {
            // The child writes into the parent's log, so its entries appear in the same report.
            task.Log = Log;
            
            try
            {
                task.Perform(workspace);
            }
            catch (Exception ex)
            {
                // With ThrowOnExceptionEventLog as the log, this entry is thrown again as a new
                // Exception carrying the same message.
                Log.AddEntry(task.TaskName, ex.Message, EventType.Critical);
            }
        }
    }

    public class DatabaseEditingTaskExecutor : TaskExecutor
    {
        #region Overrides of TaskExecutor

        public override void PerformTask(IUpdateTask task, IFogProjectWorkspaceName workspaceName)
        {
            var workspaceEdit = (IWorkspaceEdit)workspaceName.Workspace;

            // The session is started without undo/redo. It must be open before StartEditOperation,
            // and it is closed in the reverse order below.
            workspaceEdit.StartEditing(false);
            workspaceEdit.StartEditOperation();

            try
            {
                base.PerformTask(task, workspaceName);
                workspaceEdit.StopEditOperation();
                workspaceEdit.StopEditing(true);
            }
            catch
            {
                // The operation is aborted before the session is stopped without saving. The
                // original exception is then rethrown.
                workspaceEdit.AbortEditOperation();
                workspaceEdit.StopEditing(false);

                throw;
            }
        }
        #endregion
    }
}
