/*
 * Variant of the fields-and-datasets update that uses the internal map-content task, which works
 * on the running application's map; Context is passed on just before that task runs.
 */
using FOG.Common;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    class InternalUpdateFieldsAndDatasetsTask : UpdateFieldsAndDatasetsTask 
    {
        public ApplicationContext Context { get; set; }

        public InternalUpdateFieldsAndDatasetsTask()
        {
            m_addMissingDatasetsToMapTask = new UpdateInternalMapContentTask();
        }

        protected override void PerformAddMissingDatasetsToMapTask(IFogProjectWorkspaceName workspaceName)
        {
            ((UpdateInternalMapContentTask)m_addMissingDatasetsToMapTask).Context = Context;
            PerformTask(m_addMissingDatasetsToMapTask, workspaceName);
        }
    }
}
