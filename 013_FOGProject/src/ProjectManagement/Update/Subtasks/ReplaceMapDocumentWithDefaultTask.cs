/*
 * Replaces every .mxd file in the folder that holds the workspace with a copy of the default
 * template map document. That template is chosen by the project's type and language. Afterwards it
 * runs UpdateIsInitializedFlagInMetadataTask with this task's log, to reset the Initialized flag.
 * The flag is reset even when the folder holds no map document.
 */
using System;
using System.IO;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class ReplaceMapDocumentWithDefaultTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.REPLACE_MAP_DOCUMENT_TASK_NAME; }
        }

        public IFogProjectTemplateDataset TemplateDataset { get; set; }
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            const string MAP_DOCUMENT_FILTER = "*.mxd";

            string defaultTemplateMapDocument = TemplateDataset.GetPathToDefaultTemplateMapDocument(new FogProjectDefaultTemplateName(workspaceName.ProjectType, workspaceName.Language));
            string mapDocumentDirectory = Path.GetDirectoryName(workspaceName.Workspace.PathName);
            // Path.GetDirectoryName returns null for a root path, so there is no folder in which
            // to search.
            if (mapDocumentDirectory == null)
            {
                throw new Exception("Can't get parent directory path for workspace");
            }
            string[] foundDocuments = Directory.GetFiles(mapDocumentDirectory, MAP_DOCUMENT_FILTER);

            foreach (string documentPath in foundDocuments)
            {
                // The file is made writable first, so that read-only map documents can still be
                // deleted and replaced.
                FileSystemContext.Default.MakeFileWritable(documentPath);
                FileSystemContext.Default.DeleteFile(documentPath);
                FileSystemContext.Default.CopyFile(defaultTemplateMapDocument, documentPath);
            }

            // The nested task is run directly, not through an executor, and it writes to the same
            // log as this task.
            new UpdateIsInitializedFlagInMetadataTask { Log = Log }.Perform(workspaceName);
        }
    }
}
