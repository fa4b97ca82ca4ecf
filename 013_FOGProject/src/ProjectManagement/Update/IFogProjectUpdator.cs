/*
 * A contract for a project updater. It is configured through settable properties for the
 * workspace, template dataset, repository layout, public and private subtask lists, progress bar
 * and log, and Perform runs the update. Its caption, type name and database version describe it.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Subtasks;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectUpdator
    {
        IFogProjectWorkspaceName WorkspaceName { get; set; }

        string Caption { get; }

        string TypeName { get; }

        int DatabaseVersion { get; }

        IFogProjectTemplateDataset TemplateDataset { get; set; }

        FogInvariantRepositoryDescription RepositoryLayout { get; set; }

        IList<ProjectUpdateSubTask> UpdateTasks { get; set; }

        IList<ProjectUpdateSubTask> PrivateUpdateTasks { get; set; }

        IFogProgressBar ProgressBar { get; set; }

        IEventLog Log { get; set; }

        void Perform();
    }
}
