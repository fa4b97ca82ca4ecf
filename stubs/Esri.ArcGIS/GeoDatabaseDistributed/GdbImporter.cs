// Stands in for the ArcObjects library ESRI.ArcGIS.GeoDatabaseDistributed (GdbImporter).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    /// <summary>Creates the tables, feature classes and domains of an XML workspace document in a workspace, with their rows.</summary>
    public class GdbImporter
    {
        public bool GenerateNameMapping(string inputXmlFile, IWorkspace targetWorkspace, out IEnumNameMapping nameMapping)
        {
            // Only this program's in-memory workspace is accepted: any other workspace fails this
            // cast, where ArcObjects imports into file, personal and enterprise geodatabases.
            var target = (MemoryWorkspace)targetWorkspace;
            var document = XDocument.Load(inputXmlFile);
            var items = new List<INameMapping>();
            bool conflicts = false;
            foreach (var element in document.Descendants("DataElement"))
            {
                string name = (string)element.Element("Name");
                bool conflict = target.FindTable(name) != null;
                conflicts |= conflict;
                items.Add(new NameMappingClass(null, name, conflict));
            }
            nameMapping = new NameMappingClass(items);
            return conflicts;
        }

        public void ImportWorkspace(string inputXmlFile, IEnumNameMapping nameMapping, IWorkspace targetWorkspace, bool schemaOnly)
        {
            // As in GenerateNameMapping, a workspace that is not the in-memory one fails the cast.
            var target = (MemoryWorkspace)targetWorkspace;
            var document = XDocument.Load(inputXmlFile);
            target.Batch(() => Import(document, nameMapping, target, schemaOnly, false));
        }

        /// <summary>
        /// Creates the document's domains, tables and feature classes in the workspace, with their
        /// rows: new ones, or (keepObjectIds, a workspace read back from its documents) the rows
        /// under their object ids, into the tables the workspace holds already.
        /// </summary>
        internal static void Import(XDocument document, IEnumNameMapping nameMapping, MemoryWorkspace target, bool schemaOnly, bool keepObjectIds)
        {
            var targetNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            nameMapping?.Reset();
            var names = document.Descendants("DataElement").Select(e => (string)e.Element("Name")).ToList();
            int n = 0;
            // Each mapping's target name goes to the data element at the same position in the
            // document, and the mapping's own source name is not looked at. Mappings beyond the
            // last data element are dropped.
            for (INameMapping mapping = nameMapping?.Next(); mapping != null; mapping = nameMapping.Next())
                if (n < names.Count) targetNames[names[n++]] = mapping.TargetName;
            foreach (var domain in document.Descendants("Domain"))
            {
                var coded = new CodedValueDomainClass
                {
                    Name = (string)domain.Element("DomainName"),
                    Description = (string)domain.Element("Description"),
                    FieldType = (esriFieldType)Enum.Parse(typeof(esriFieldType), (string)domain.Element("FieldType")),
                };
                var field = new FieldClass { Type = coded.FieldType };
                foreach (var value in domain.Descendants("CodedValue"))
                    coded.AddCode(FieldValues.Coerce(field, (string)value.Element("Code")), (string)value.Element("Name"));
                if (target.get_DomainByName(coded.Name) == null) target.AddDomain(coded);
            }
            foreach (var element in document.Descendants("DataElement"))
            {
                string sourceName = (string)element.Element("Name");
                string name = targetNames.TryGetValue(sourceName, out var mapped) ? mapped : sourceName;
                var held = keepObjectIds ? target.FindTable(name) : null;
                if (held != null)
                {
                    ImportRows(document, sourceName, held, schemaOnly, keepObjectIds);
                    continue;
                }
                var fields = new FieldsClass();
                foreach (var field in element.Element("Fields").Descendants("Field").Where(f => f.Parent.Name == "FieldArray" && f.Parent.Parent.Parent == element))
                    fields.AddField(GdbXmlDocument.ReadField(field, target));
                MemoryTable table;
                if ((string)element.Element("DatasetType") == esriDatasetType.esriDTFeatureClass.ToString())
                {
                    var featureType = (esriFeatureType)Enum.Parse(typeof(esriFeatureType), (string)element.Element("FeatureType") ?? "esriFTSimple");
                    table = (MemoryTable)target.CreateFeatureClass(name, fields, null, null, featureType, (string)element.Element("ShapeFieldName"), null);
                }
                else
                {
                    table = (MemoryTable)target.CreateTable(name, fields, null, null, null);
                }
                table.AliasName = (string)element.Element("AliasName") ?? name;
                foreach (var index in element.Element("Indexes")?.Descendants("Index") ?? Enumerable.Empty<XElement>())
                {
                    var indexFields = new FieldsClass();
                    foreach (var field in index.Descendants("Field")) indexFields.AddField(GdbXmlDocument.ReadField(field, target));
                    table.AddIndex(new IndexClass { Name = (string)index.Element("Name"), IsUnique = (bool?)index.Element("IsUnique") ?? false, IsAscending = (bool?)index.Element("IsAscending") ?? true, Fields = indexFields });
                }
                ImportRows(document, sourceName, table, schemaOnly, keepObjectIds);
            }
        }

        /// <summary>The rows the document holds for the table (none when only its schema is read).</summary>
        private static void ImportRows(XDocument document, string sourceName, MemoryTable table, bool schemaOnly, bool keepObjectIds)
        {
            if (schemaOnly) return;
            var data = document.Descendants("DatasetData").FirstOrDefault(d => (string)d.Element("DatasetName") == sourceName);
            if (data == null) return;
            var dataFields = data.Element("Data").Element("Fields").Descendants("Field").Select(f => (string)f.Element("Name")).ToList();
            int oidField = dataFields.FindIndex(f => string.Equals(f, table.OIDFieldName, StringComparison.OrdinalIgnoreCase));
            var insert = table.Insert(true);
            foreach (var record in data.Descendants("Record"))
            {
                var values = record.Element("Values").Elements("Value").ToList();
                var buffer = table.CreateRowBuffer();
                for (int i = 0; i < dataFields.Count && i < values.Count; i++)
                {
                    int index = table.FindField(dataFields[i]);
                    if (index < 0 || table.Fields.get_Field(index).Type == esriFieldType.esriFieldTypeOID) continue;
                    buffer.set_Value(index, GdbXmlDocument.ReadValue(table.Fields.get_Field(index), values[i]));
                }
                if (keepObjectIds && oidField >= 0 && oidField < values.Count) table.Restore(int.Parse(values[oidField].Value), ((MemoryRow)buffer).Values);
                else insert.InsertRow(buffer);
            }
        }
    }
}
