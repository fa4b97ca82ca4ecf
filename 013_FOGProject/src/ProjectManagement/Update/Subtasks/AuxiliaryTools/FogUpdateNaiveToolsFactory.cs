/*
 * Tool factory whose dataset copier rebuilds the schema and then copies rows. Its converter
 * receives this factory, so conversion copies the same way.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools
{
    public class FogUpdateNaiveToolsFactory : IFogUpdateToolsFactory
    {
        public IFogCopyPasteGdbData CreateDatasetCopier()
        {
            return new CopyPasteGdbDataNaive();
        }

        public IFogTableToFeatureClassConverter CreateTableToFeatureClassConverter()
        {
            return new TableToFeatureClassConverter(this);
        }
    }
}
