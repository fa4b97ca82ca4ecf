/*
 * Writes the workspace's current database version into the project metadata file. When the
 * metadata has no Language value, or an empty one, it also writes Language from
 * ProjectContext.LegacyTemplateCulture. ProjectContext is required even when Language is already
 * present. A FogValidationException is logged as critical, and the version is then left unchanged.
 */
using System;
using System.Globalization;
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateProjectMetadataTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.UPDATE_PROJECT_VERSION_TASK_NAME; }
        }

        public FogProjectUpdaterProjectContext ProjectContext { get; set; }
        private readonly FogMetadataFileLocator m_metadataFileLocator = new FogMetadataFileLocator();

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // The check runs before the metadata is read, so a missing context fails even for
            // projects that already have a language.
            if (ProjectContext == null)
            {
                throw new InvalidOperationException("ProjectContext is null");
            }

            string metadataFile = m_metadataFileLocator.GetMetadataFilePath(workspaceName);
            UpdateProjectDataInMetadata(metadataFile, workspaceName.DatabaseVersion);
        }

        private void UpdateProjectDataInMetadata(string metadataFile, int currentDatabaseVersion)
        {
            try
            {
                var metadataUpdater = new FogMetadataExternalEditor(metadataFile);
                if (string.IsNullOrEmpty(metadataUpdater.ReadSingleProperty("Language")))
                {
                    // Both properties are written in one call. The version is formatted with the
                    // invariant culture, so 12 becomes "12" regardless of the user's locale.
                    // Language gets the culture's name, for example "de-DE".
                    metadataUpdater.InsertOrUpdateProperties(new[] { new FogMetadataProperty("Database version") { Value = currentDatabaseVersion.ToString(CultureInfo.InvariantCulture) }, new FogMetadataProperty("Language") { Value = ProjectContext.LegacyTemplateCulture.Name } });
                }
                else
                {
                    metadataUpdater.InsertOrUpdateProperties(new[] { new FogMetadataProperty("Database version") { Value = currentDatabaseVersion.ToString(CultureInfo.InvariantCulture) } });
                }
            }
            catch (FogValidationException e)
            {
                Log.AddEntry(TaskName, e.Message, EventType.Critical);
            }
        }
    }
}
