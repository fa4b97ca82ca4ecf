// Stands in for the ArcObjects library ESRI.ArcGIS.GeoDatabaseDistributed (GdbExporter).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    /// <summary>Writes a workspace's schema and data to an XML workspace document.</summary>
    public class GdbExporter
    {
        public void ExportWorkspace(IWorkspace workspace, string outputXmlFile, bool binaryGeometry, bool compressed, bool retrieveMetadata)
        {
            ExportWorkspace(workspace, outputXmlFile, binaryGeometry, compressed, retrieveMetadata, schemaOnly: false);
        }

        public void ExportWorkspaceSchema(IWorkspace workspace, string outputXmlFile, bool compressed, bool retrieveMetadata)
        {
            ExportWorkspace(workspace, outputXmlFile, false, compressed, retrieveMetadata, schemaOnly: true);
        }

        /// <summary>
        /// binaryGeometry, compressed and retrieveMetadata are not used, so the output is
        /// uncompressed XML without metadata. ArcObjects honours all three options.
        /// </summary>
        private static void ExportWorkspace(IWorkspace workspace, string outputXmlFile, bool binaryGeometry, bool compressed, bool retrieveMetadata, bool schemaOnly)
        {
            // Only a MemoryWorkspace can be exported, and any other workspace fails this cast. The
            // ArcObjects exporter takes geodatabase workspaces.
            var memoryWorkspace = (MemoryWorkspace)workspace;
            Document(workspace, memoryWorkspace.Tables, memoryWorkspace.DomainList, schemaOnly).Save(outputXmlFile);
        }

        /// <summary>The XML workspace document of the tables and domains given, of the workspace.</summary>
        internal static XDocument Document(IWorkspace workspace, IEnumerable<MemoryTable> tables, IEnumerable<IDomain> domainList, bool schemaOnly)
        {
            var definitions = new XElement("DatasetDefinitions", GdbXmlDocument.Type("ArrayOfDataElement"));
            var data = new XElement("WorkspaceData", GdbXmlDocument.Type("WorkspaceData"));
            foreach (var table in tables)
            {
                var fields = Enumerable.Range(0, table.Fields.FieldCount).Select(i => table.Fields.get_Field(i)).ToList();
                var featureClass = table as IFeatureClass;
                var element = new XElement("DataElement", GdbXmlDocument.Type(featureClass != null ? "DEFeatureClass" : "DETable"),
                    new XElement("Name", table.Name),
                    new XElement("DatasetType", table.Type.ToString()),
                    new XElement("AliasName", table.AliasName),
                    new XElement("Fields", GdbXmlDocument.Type("Fields"), new XElement("FieldArray", GdbXmlDocument.Type("ArrayOfField"), fields.Select(GdbXmlDocument.Field))),
                    new XElement("Indexes", GdbXmlDocument.Type("Indexes"), new XElement("IndexArray", GdbXmlDocument.Type("ArrayOfIndex"),
                        Enumerable.Range(0, table.Indexes.IndexCount).Select(i => table.Indexes.get_Index(i)).Select(index => new XElement("Index", GdbXmlDocument.Type("Index"),
                            new XElement("Name", index.Name), new XElement("IsUnique", index.IsUnique), new XElement("IsAscending", index.IsAscending),
                            new XElement("Fields", GdbXmlDocument.Type("Fields"), new XElement("FieldArray", GdbXmlDocument.Type("ArrayOfField"),
                                Enumerable.Range(0, index.Fields.FieldCount).Select(i => GdbXmlDocument.Field(index.Fields.get_Field(i))))))))));
                if (featureClass != null)
                {
                    element.Add(new XElement("ShapeFieldName", featureClass.ShapeFieldName));
                    element.Add(new XElement("FeatureType", featureClass.FeatureType.ToString()));
                    element.Add(GdbXmlDocument.SpatialReference(((IGeoDataset)featureClass).SpatialReference));
                }
                definitions.Add(element);
                if (schemaOnly) continue;
                var records = new XElement("Records");
                foreach (var row in table.Rows)
                    records.Add(new XElement("Record", new XElement("Values", row.Value.Select(v =>
                        (v == null || v is DBNull) ? new XElement("Value", new XAttribute("null", true)) : new XElement("Value", GdbXmlDocument.ValueText(v))))));
                data.Add(new XElement("DatasetData", GdbXmlDocument.Type("TableData"),
                    new XElement("DatasetName", table.Name),
                    new XElement("Data", GdbXmlDocument.Type("RecordSet"),
                        new XElement("Fields", GdbXmlDocument.Type("Fields"), new XElement("FieldArray", GdbXmlDocument.Type("ArrayOfField"), fields.Select(GdbXmlDocument.Field))),
                        records)));
            }
            var domains = new XElement("Domains", GdbXmlDocument.Type("ArrayOfDomain"));
            // Only coded-value domains are written, and range domains are skipped. ArcObjects
            // exports range domains as well.
            foreach (var domain in domainList.OfType<ICodedValueDomain>())
            {
                var d = (IDomain)domain;
                domains.Add(new XElement("Domain", GdbXmlDocument.Type("CodedValueDomain"),
                    new XElement("DomainName", d.Name), new XElement("FieldType", d.FieldType.ToString()), new XElement("Description", d.Description),
                    new XElement("CodedValues", Enumerable.Range(0, domain.CodeCount).Select(i => new XElement("CodedValue",
                        new XElement("Name", domain.get_Name(i)), new XElement("Code", GdbXmlDocument.ValueText(domain.get_Value(i))))))));
            }
            return new XDocument(new XElement(GdbXmlDocument.Esri + "Workspace",
                new XAttribute(XNamespace.Xmlns + "esri", GdbXmlDocument.Esri.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", GdbXmlDocument.Xsi.NamespaceName),
                new XElement("WorkspaceDefinition", GdbXmlDocument.Type("WorkspaceDefinition"), new XElement("WorkspaceType", workspace.Type.ToString()), domains, definitions),
                data));
        }
    }
}
