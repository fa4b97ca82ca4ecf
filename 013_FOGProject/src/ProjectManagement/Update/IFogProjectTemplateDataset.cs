/*
 * Describes a template source by caption and name. It can open the workspace of a template and
 * locate the map document of a default template.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectTemplateDataset
    {
        string Caption { get; }

        string Name { get; }

        IWorkspace OpenTemplateWorkspace(IFogProjectTemplateName templateName);

        string GetPathToDefaultTemplateMapDocument(IFogProjectDefaultTemplateName templateName);
    }
}
