/*
 * Sets the "Initialized" property in the project's metadata file to false, using the file path
 * returned by FogMetadataFileLocator. A FogValidationException is logged as critical instead of
 * failing the update, while other exceptions propagate.
 */
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateIsInitializedFlagInMetadataTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.UPDATE_IS_INITIALIZED_STATUS_TASK; }
        }

        private readonly FogMetadataFileLocator m_metadataFileLocator = new FogMetadataFileLocator();

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            string metadataFile = m_metadataFileLocator.GetMetadataFilePath(workspaceName);
            ResetIsInitializedFlagInMetadata(metadataFile);
        }

        private void ResetIsInitializedFlagInMetadata(string metadataFile)
        {
            try
            {
                var metadataUpdater = new FogMetadataExternalEditor(metadataFile);
                // false.ToString() gives "False", with a capital F, and that is the text stored.
                metadataUpdater.InsertOrUpdateSingleProperty("Initialized", false.ToString());
            }
            catch (FogValidationException e)
            {
                Log.AddEntry(TaskName, e.Message, EventType.Critical);
            }
        }
    }
}
