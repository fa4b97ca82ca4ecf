/*
 * Reads and writes name/value SIMPLE_PROPERTY entries under the 'Metadata fields' TASK of a
 * project's metadata XML file. The constructor requires a file that exists. Every write call loads
 * the whole file, applies each property in the order given, and saves the file back once. A
 * property is matched by its exact name attribute: a match has its value overwritten, and a
 * property with no match is appended to the task element.
 */
using System;
using System.Xml;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    // This class is used for editing FOG project metadata

    /*
        <TASK description="Metadata Fields" id="Metadata fields">
            <SIMPLE_PROPERTY name="Metadata/Title?" value="Title" />
        </TASK>
    */

    public class FogMetadataExternalEditor {
        private readonly string m_metadataFile;

        /// <summary>
        /// Rejects a null path, and a path that does not name an existing file, so later calls can
        /// assume the file was there when the editor was created.
        /// </summary>
        public FogMetadataExternalEditor(string metadataFile) {
            if (metadataFile == null) {
                throw new ArgumentNullException("metadataFile");
            }

            if (!FileSystemContext.Default.FileExists(metadataFile)) {
                throw new FogValidationException(string.Format(Resources.CANT_FIND_METADATA_FILE_TEMPLATE,metadataFile));
            }
            m_metadataFile = metadataFile;
        }

        public void InsertOrUpdateSingleProperty(string propertyName, string propertyValue) {
            InsertOrUpdateProperties(new FogMetadataProperty(propertyName){Value = propertyValue});
        }

        /// <summary>
        /// Because every property is applied to the same in-memory document, a later property with
        /// the same name overwrites an earlier one. If the task element is missing, the exception
        /// is thrown before Save, so none of the batch is written.
        /// </summary>
        public void InsertOrUpdateProperties(params FogMetadataProperty[] properties) {
            FileSystemContext.Default.MakeFileWritable(m_metadataFile);
            XmlDocument metadataDocument = new XmlDocument();
            metadataDocument.Load(m_metadataFile);
            foreach (var property in properties) {
                InsertOrUpdateProperty(metadataDocument, property);
            }
            metadataDocument.Save(m_metadataFile);
        }

        /// <summary>
        /// Returns the first matching node in document order. A null name is searched as the empty
        /// string, so it matches only an entry whose name attribute is empty, and nodes without a
        /// name attribute are skipped.
        /// </summary>
        private static XmlNode FindPropertyNode(XmlDocument xmlDocument, string propertyName) {
            XmlNodeList propertyNodes = xmlDocument.SelectNodes("//TASKS/TASK[@id='Metadata fields']/SIMPLE_PROPERTY");
            if (propertyNodes == null) {
                return null;
            }
            string searchedName = propertyName ?? string.Empty;
            foreach (XmlNode propertyNode in propertyNodes) {
                XmlAttribute nameAttribute = propertyNode.Attributes == null ? null : propertyNode.Attributes["name"];
                if (nameAttribute != null && nameAttribute.Value == searchedName) {
                    return propertyNode;
                }
            }
            return null;
        }

        private static void InsertOrUpdateProperty(XmlDocument xmlDocument, FogMetadataProperty property) {
            XmlNode metadataExitingNode = FindPropertyNode(xmlDocument, property.Name);
            if (metadataExitingNode==null) {//Element hasn't been founded so make it and add its to end of 'Metadata fields' task element
                XmlNode parent = xmlDocument.SelectSingleNode("//TASKS/TASK[@id='Metadata fields']");
                if (parent == null) {//If 'Metadata fields' task isn't exists then we can't anything to do
                    throw new Exception("Invalid metadata file format");
                }
                XmlElement newElement = xmlDocument.CreateElement("SIMPLE_PROPERTY");
                newElement.SetAttribute("name", property.Name);
                newElement.SetAttribute("value", property.Value);
                metadataExitingNode = newElement;
                parent.AppendChild(metadataExitingNode);
            } else {
                // Rewriting the name sets the same value it already had, so only the value
                // changes.
                XmlElement existingElement = (XmlElement) metadataExitingNode;
                existingElement.SetAttribute("name", property.Name);
                existingElement.SetAttribute("value", property.Value);
            }
        }

        /// <summary>
        /// Returns the value attribute of the first entry with that name, or null when no entry has
        /// that name.
        /// </summary>
        public string ReadSingleProperty(string propertyName)
        {
            FileSystemContext.Default.MakeFileWritable(m_metadataFile);
            XmlDocument metadataDocument = new XmlDocument();
            metadataDocument.Load(m_metadataFile);
            XmlNode metadataExitingNode = FindPropertyNode(metadataDocument, propertyName);
            if (metadataExitingNode == null)
            {
                return null;
            }
            return metadataExitingNode.Attributes["value"].Value;
        }

        
    }
}
