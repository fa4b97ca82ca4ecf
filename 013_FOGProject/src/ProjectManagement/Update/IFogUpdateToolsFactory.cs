/*
 * Creates the dataset copier and the table-to-feature-class converter that updates use.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogUpdateToolsFactory
    {
        IFogCopyPasteGdbData CreateDatasetCopier();

        IFogTableToFeatureClassConverter CreateTableToFeatureClassConverter();
    }
}
