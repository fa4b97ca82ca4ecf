/*
 * Describes a project workspace: its geodatabase workspace, project type, language, template name
 * and database version. It also gives a nullable version from before the update.
 */
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectWorkspaceName
    {
        IWorkspace Workspace { get; }

        ProjectTypes ProjectType { get; }

        CultureInfo Language { get; }

        IFogProjectTemplateName GetTemplateName();

        int DatabaseVersion { get; }

        int? DatabaseVersionBeforeUpdate { get; }
    }
}
