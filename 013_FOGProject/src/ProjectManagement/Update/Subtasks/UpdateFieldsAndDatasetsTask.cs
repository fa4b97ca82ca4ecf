/*
 * Brings the project's datasets and fields into line with the template through up to four child
 * tasks, run in order. First missing datasets are added, and the names of the new ones are taken.
 * Next dataset fields are updated, and the defaults for newly inserted fields are taken. Then
 * string fields are expanded. Finally, only when new datasets were created, they are added to the
 * map using ProjectContext. TemplateDataset and ProjectContext must be set before the task is
 * performed.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateFieldsAndDatasetsTask : CompositeUpdateTask
    {
        public IFogProjectTemplateDataset TemplateDataset { get; set; }
        public FogProjectUpdaterProjectContext ProjectContext { get; set; }
        /// <summary>
        /// Stays null until DoPerform has run the field update. After that it holds what the field
        /// task reported, ready to be passed on to a later task.
        /// </summary>
        public IList<InsertedFieldDefault> DefaultsForNewFields { get; private set; }

        private readonly AddMissingDatasetsTask m_missingDatasetTask = new AddMissingDatasetsTask();
        private readonly UpdateDatasetFieldsTask m_updateDatasetFieldsTask = new UpdateDatasetFieldsTask();
        private readonly ExpandStringFieldTask m_expandStringFieldTask = new ExpandStringFieldTask();
        /// <summary>
        /// Protected and not readonly, unlike the other children, so a subclass can reach or
        /// replace it.
        /// </summary>
        protected UpdateMapContentTask m_addMissingDatasetsToMapTask = new UpdateMapContentTask();

        public UpdateFieldsAndDatasetsTask()
        {
            IsIncluded = true;
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            m_missingDatasetTask.TemplateDataset = TemplateDataset;
            PerformTask(m_missingDatasetTask, workspaceName);
            IList<AddMissingDatasetsTask.DatasetName> newDatasetNames = m_missingDatasetTask.NewDatasetNames;
      
            m_updateDatasetFieldsTask.TemplateDataset = TemplateDataset;
            PerformTask(m_updateDatasetFieldsTask, workspaceName);
            DefaultsForNewFields = m_updateDatasetFieldsTask.DefaultsForNewFields;

            m_expandStringFieldTask.TemplateDataset = TemplateDataset;
            PerformTask(m_expandStringFieldTask, workspaceName);

            // The map task is skipped entirely when no dataset was added, so the map is not opened
            // or saved.
            if (newDatasetNames.Count > 0)
            {
                m_addMissingDatasetsToMapTask.NewDatasetNames = newDatasetNames;
                m_addMissingDatasetsToMapTask.ProjectContext = ProjectContext;
                PerformTask(m_addMissingDatasetsToMapTask, workspaceName);
            }
        }

        public override string TaskName
        {
            get { return Resources.UPDATE_DATASETS_AND_FIELDS_TASK_NAME; }
        }
    }
}
