/*
 * Exports geodatabase feature classes to XML through the ArcObjects XML serializer. Export takes
 * paths and a mode from a dialog and opens the workspace. It then either writes one file per
 * feature class as a data element description, or writes the records of one named feature class as
 * a recordset wrapped in a FeatureClass element. The StoreToFile and StoreAsXml overloads are
 * public and static, so either format can also be produced without the dialog.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using System.Xml.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.XMLSerialization
{
    public class FeatureClassToXmlExporter
    {
        #region Export

        /// <summary>
        /// Opens the <see cref="FeatureClassToXmlExporterForm"/> form
        /// and exports a selected feature class, or all feature classes
        /// of the workspace, to xml files.
        /// </summary>
        public void Export()
        {
            FeatureClassToXmlExporterForm form = new FeatureClassToXmlExporterForm();
            // Any result other than OK, such as a cancelled dialog, ends the export with nothing
            // written.
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            string sourcePath = form.SourcePath;
            string sourceName = form.SourceName;
            string destinationPath = form.DestinationPath;
            var exportDataset = form.ExportEntireWorkspace;
            form.Close();

            IWorkspace workspace = Common.GdbUtils.TryOpenWorkspaceFromFile(sourcePath, Common.WorkspaceType.Geodatabase);

            if (exportDataset)
            {
                var workspaceDataElements = (IWorkspaceDataElements)workspace;
                var fcList = workspace.get_DatasetNames(esriDatasetType.esriDTFeatureClass);
                fcList.Reset();
                var fc = fcList.Next();
                while (fc != null)
                {
                    // Each dataset name is turned into a data element with full properties off and
                    // no child expansion, and is then written to its own file.
                    var dinfo = new DEBrowseOptions();
                    dinfo.RetrieveFullProperties = false;
                    dinfo.ExpandType = esriDEExpandType.esriDEExpandTypeNone;
                    var cElem = workspaceDataElements.GetDatasetDataElement(fc, dinfo);
                    // The file name is plain concatenation, so destinationPath must end with a
                    // separator: "C:\out\" plus "Roads" gives "C:\out\Roads.xml".
                    StoreToFile(cElem, destinationPath + fc.Name + ".xml");
                    fc = fcList.Next();
                }
            }
            else
            {
                var fc = Common.GdbUtils.OpenFeatureClassFromWorkspace(workspace, sourceName);
                // In single mode destinationPath is the full file path, not a folder.
                StoreToFile(fc, destinationPath);
            }
        }

        #endregion Export

        #region Store repository feature class

        public static void StoreToFile(IFeatureClass fc, string filePath)
        {
            var elem = StoreAsXml(fc);
            XElement xml = new XElement("FeatureClass",
                                       new XAttribute("name", fc.AliasName),
                                       elem);
            xml.Save(filePath);
        }

        public static void StoreToFile(IDataElement deFeatureClass, string filePath)
        {
            var elem = StoreAsXml(deFeatureClass);
            elem.Save(filePath);
        }

        public static XElement StoreAsXml(IFeatureClass fc)
        {
            IRecordSet2 recordset = ConvertToRecordset(fc);
            string s = new XMLSerializerClass().SaveToString(recordset, null, null);
            return XElement.Parse(s);
        }

        public static XElement StoreAsXml(IDataElement deFeatureClass)
        {
            string s = new XMLSerializerClass().SaveToString(deFeatureClass, null, null);
            return XElement.Parse(s);
        }

        private static IRecordSet2 ConvertToRecordset(IFeatureClass fc)
        {
            IRecordSetInit recordSet = new RecordSetClass();
            // The feature class is given as a table with no query filter, so the recordset is
            // built over the whole table.
            recordSet.SetSourceTable(fc as ITable, null);
            return ((IRecordSet2)recordSet);
        }

        #endregion Store repository feature class
    }
}
