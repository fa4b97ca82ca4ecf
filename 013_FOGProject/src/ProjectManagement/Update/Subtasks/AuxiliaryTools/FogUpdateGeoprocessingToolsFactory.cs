/*
 * Tool factory whose dataset copier uses geodatabase data transfer. Its converter receives this
 * factory, so conversion copies the same way.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools
{
    public class FogUpdateGeoprocessingToolsFactory : IFogUpdateToolsFactory
    {
        public IFogCopyPasteGdbData CreateDatasetCopier()
        {
            return new CopyPasteGdbDataViaGeoprocessing();
        }

        public IFogTableToFeatureClassConverter CreateTableToFeatureClassConverter()
        {
            return new TableToFeatureClassConverter(this);
        }
    }
}
