/*
 * Specializes the project updater to run its update subtasks inside the running application,
 * passing that application's description and context down to them. The version and dataset steps
 * run only when the fields-and-datasets subtask is included.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Subtasks;

namespace FOG.Project.ProjectManagement.Update
{
	public abstract class FogInternalProjectUpdator : FogProjectUpdator
	{
		private readonly InternalUpdateProjectVersionTask m_updateProjectVersionTask = 
			new InternalUpdateProjectVersionTask();
		public IFogApplicationDescription ApplicationDescription { get; set; }
		public ApplicationContext Context { get; set; }

		protected FogInternalProjectUpdator()
		{
			// The internal fields-and-datasets subtask is assigned before the list is built,
			// because the list captures the field's current value.
			m_missingDatasetsAndFieldsTask = new InternalUpdateFieldsAndDatasetsTask();
			UpdateTasks =
				new List<ProjectUpdateSubTask>
					{
						m_missingDatasetsAndFieldsTask,
						m_replaceMapTask,
						m_recreateAttributeIndicesTask
					};
		}

		protected override void UpdateProjectVersion()
		{
			if (m_missingDatasetsAndFieldsTask.IsIncluded)
			{
				// ApplicationDescription is handed over before each run because the version task
				// reads its registry key path from it.
				m_updateProjectVersionTask.ApplicationDescription = ApplicationDescription;
				PerformTask(m_updateProjectVersionTask);
			}
		}

		protected override void CompleteDatasets()
		{
			if (m_missingDatasetsAndFieldsTask.IsIncluded)
			{
				m_missingDatasetsAndFieldsTask.TemplateDataset = TemplateDataset;
				((InternalUpdateFieldsAndDatasetsTask) m_missingDatasetsAndFieldsTask).Context = Context;
				PerformTask(m_missingDatasetsAndFieldsTask);
			}
		}
	}
}
