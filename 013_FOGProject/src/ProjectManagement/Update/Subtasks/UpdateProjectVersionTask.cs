/*
 * Writes the current application version into the project's metadata XML file. DoPerform gets the
 * version and the file path from subclasses and passes them to UpdateProjectVersionInMetadata.
 * That method sets the value attribute of the Build property under the Metadata fields task,
 * creating the property if absent, and saves the file in place.
 */
using System.IO;
using System.Xml;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public abstract class UpdateProjectVersionTask : ProjectUpdateSubTask
    {
        protected abstract string GetFogApplicationVersion();
        protected abstract string GetMetadataFilePath(IFogProjectWorkspaceName workspaceName);

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // The version is fetched before the path, so a failure to determine it throws before
            // the metadata file is looked at.
            string currentApplicationVersion = GetFogApplicationVersion();
            var metadataPath = GetMetadataFilePath(workspaceName);
            UpdateProjectVersionInMetadata(metadataPath, currentApplicationVersion);
        }

        protected void UpdateProjectVersionInMetadata(string metadataFile, 
                                                      string currentApplicationVersion)
        {
            // A missing file is logged as critical, and the task returns without throwing.
            if (!File.Exists(metadataFile))
            {
                Log.AddEntry(TaskName,
                    string.Format(Resources.CANT_FIND_METADATA_FILE_TEMPLATE, metadataFile),
                    EventType.Critical);
                return;
            }

            // Made writable first so that Save can overwrite a file that may be read-only.
            FileSystemContext.Default.MakeFileWritable(metadataFile);
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            doc.Load(metadataFile);
            XmlNode buildNode = doc.SelectSingleNode("//TASKS/TASK[@id='Metadata fields']/SIMPLE_PROPERTY[@name='Build']");
            var buildVersionAvailable = buildNode != null;

            if(!buildVersionAvailable)
            {
                XmlNode metadataFieldsNode = doc.SelectSingleNode("//TASKS/TASK[@id='Metadata fields']");
                // Without the Metadata fields task node there is nowhere to put the property, so
                // the file is treated as invalid and an exception is thrown.
                if (metadataFieldsNode == null)
                {
                    throw new System.Exception("Invalid metadata file format");
                }
                buildNode = doc.CreateElement("SIMPLE_PROPERTY");

                XmlAttribute nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = "Build";
                buildNode.Attributes.Append(nameAttr);

                XmlAttribute valueAttr = doc.CreateAttribute("value");
                buildNode.Attributes.Append(valueAttr);

                metadataFieldsNode.AppendChild(buildNode);
            }

            buildNode.Attributes["value"].Value = currentApplicationVersion;
            doc.Save(metadataFile);
        }

        public override string TaskName
        {
            get
            {
                return Resources.UPDATE_PROJECT_VERSION_TASK_NAME;
            }
        }
    }
}
