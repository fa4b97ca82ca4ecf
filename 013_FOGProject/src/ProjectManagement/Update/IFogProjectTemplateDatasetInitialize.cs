/*
 * A settable map document path used when initialising template datasets.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectTemplateDatasetInitialize
    {
        string MapDocument { get; set; }
    }
}
