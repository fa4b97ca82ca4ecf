// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MapDocumentClass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A map document: maps and a layout. Its file keeps the maps as XML: each map's name, spatial
    /// reference and extent, its layers (feature layers with their data source: workspace, its
    /// factory and the feature class; group layers with theirs) and standalone tables. Data sources
    /// under the document's folder are kept relative to it, so a copied document finds the copied data.
    /// </summary>
    public class MapDocumentClass : IMapDocument
    {
        private List<IMap> m_maps = new List<IMap>();

        public string DocumentFilename { get; private set; }
        public int MapCount => m_maps.Count;
        public IMap get_Map(int Index) => m_maps[Index];
        public IPageLayout PageLayout { get; private set; } = new PageLayoutClass();
        /// <summary>
        /// Always the first map when there is one, whereas ArcObjects gives the view the document
        /// was saved with, which may be the page layout.
        /// </summary>
        public IActiveView ActiveView => m_maps.Count > 0 ? (IActiveView)m_maps[0] : (IActiveView)PageLayout;

        /// <summary>
        /// The password is ignored here.
        /// </summary>
        public void Open(string sDocument, string bsPassword = "")
        {
            if (!File.Exists(sDocument)) throw new FileNotFoundException("The map document was not found.", sDocument);
            DocumentFilename = sDocument;
            m_maps = ReadMaps(sDocument);
            if (m_maps.Count == 0) m_maps.Add(new MapClass());
        }

        public void New(string sDocument)
        {
            DocumentFilename = sDocument;
            m_maps = new List<IMap> { new MapClass() };
            Save();
        }

        public void Save(bool bUseRelativePaths = true, bool bCreateThumnbail = true)
        {
            if (string.IsNullOrEmpty(DocumentFilename)) throw new InvalidOperationException("The document has no file name.");
            SaveAs(DocumentFilename, bUseRelativePaths, bCreateThumnbail);
        }

        public void SaveAs(string sDocument, bool bUseRelativePaths = true, bool bCreateThumnbail = true)
        {
            DocumentFilename = sDocument;
            string folder = bUseRelativePaths ? Path.GetDirectoryName(FullPath(sDocument)) : null;
            // Writes XML rather than the ArcObjects map document format, so a file saved here
            // opens only here; the thumbnail flag is ignored, and no layout, symbology or labels
            // are written.
            new XDocument(new XElement("MapDocument", m_maps.Select(map => WriteMap(map, folder)))).Save(sDocument);
        }

        public void Close()
        {
            m_maps = new List<IMap>();
            DocumentFilename = null;
        }

        public void ReplaceContents(object pObject)
        {
            // The page layout is a map too: it is asked for first.
            if (pObject is IPageLayout layout) PageLayout = layout;
            else if (pObject is IMap map) m_maps = new List<IMap> { map };
        }

        private static string FullPath(string path) => Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));

        private static XElement WriteMap(IMap map, string folder)
        {
            var element = new XElement("Map", new XAttribute("Name", map.Name ?? string.Empty));
            if (map.SpatialReference != null) element.Add(GdbXmlDocument.SpatialReference(map.SpatialReference));
            IEnvelope extent = (map as IActiveView)?.Extent;
            if (extent != null && !extent.IsEmpty)
                element.Add(new XElement("Extent", new XAttribute("XMin", extent.XMin), new XAttribute("YMin", extent.YMin),
                    new XAttribute("XMax", extent.XMax), new XAttribute("YMax", extent.YMax)));
            element.Add(new XElement("Layers", Enumerable.Range(0, map.LayerCount).Select(i => WriteLayer(map.get_Layer(i), folder))));
            if (map is IStandaloneTableCollection tables)
                element.Add(new XElement("StandaloneTables", Enumerable.Range(0, tables.StandaloneTableCount).Select(i => tables.get_StandaloneTable(i))
                    .Where(t => t.Table != null).Select(t => new XElement("Table", new XAttribute("Name", t.Name ?? string.Empty), DataSource((IDataset)t.Table, folder)))));
            return element;
        }

        /// <summary>A layer the document keeps: a feature layer with its data source, a group layer with its layers; others (no data source on disk) are left out.</summary>
        private static XElement WriteLayer(ILayer layer, string folder)
        {
            if (layer is IGroupLayer && layer is ICompositeLayer group)
                return new XElement("GroupLayer", new XAttribute("Name", layer.Name ?? string.Empty), new XAttribute("Visible", layer.Visible),
                    new XAttribute("Expanded", ((IGroupLayer)layer).Expanded),
                    Enumerable.Range(0, group.Count).Select(i => WriteLayer(group.get_Layer(i), folder)));
            if (layer is IFeatureLayer featureLayer && featureLayer.FeatureClass != null)
                return new XElement("FeatureLayer", new XAttribute("Name", layer.Name ?? string.Empty), new XAttribute("Visible", layer.Visible),
                    new XAttribute("Selectable", featureLayer.Selectable),
                    new XAttribute("DefinitionExpression", (layer as IFeatureLayerDefinition)?.DefinitionExpression ?? string.Empty),
                    DataSource((IDataset)featureLayer.FeatureClass, folder));
            return null;
        }

        private static IEnumerable<XAttribute> DataSource(IDataset dataset, string folder)
        {
            IWorkspace workspace = dataset.Workspace;
            string path = workspace.PathName ?? string.Empty;
            if (folder != null && path.Length > 0)
            {
                string full = FullPath(path);
                if (full.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal)) path = full.Substring(folder.Length + 1);
            }
            yield return new XAttribute("Workspace", path);
            if (workspace.WorkspaceFactory != null) yield return new XAttribute("Factory", workspace.WorkspaceFactory.GetType().FullName);
            yield return new XAttribute("Dataset", dataset.Name);
        }

        private static List<IMap> ReadMaps(string document)
        {
            XDocument xml;
            try
            {
                xml = XDocument.Load(document);
            }
            catch (XmlException)
            {
                // A map document file that is not XML opens with no maps read, and so with one
                // empty map, whereas ArcObjects reads its maps.
                return new List<IMap>();
            }
            string folder = Path.GetDirectoryName(FullPath(document));
            var maps = new List<IMap>();
            foreach (var element in xml.Root?.Elements("Map") ?? Enumerable.Empty<XElement>())
            {
                var map = new MapClass { Name = (string)element.Attribute("Name") };
                if (element.Element("SpatialReference") != null) map.SpatialReference = GdbXmlDocument.ReadSpatialReference(element.Element("SpatialReference"));
                // The first layer is the top one; a layer added goes on top.
                foreach (var layer in (element.Element("Layers")?.Elements() ?? Enumerable.Empty<XElement>()).Reverse()) map.AddLayer(ReadLayer(layer, folder));
                foreach (var table in element.Element("StandaloneTables")?.Elements("Table") ?? Enumerable.Empty<XElement>())
                    map.AddStandaloneTable(new StandaloneTableClass { Name = (string)table.Attribute("Name"), Table = (ITable)OpenDataset(table, folder) });
                var extent = element.Element("Extent");
                if (extent != null)
                    map.Extent = new EnvelopeClass { XMin = (double)extent.Attribute("XMin"), YMin = (double)extent.Attribute("YMin"), XMax = (double)extent.Attribute("XMax"), YMax = (double)extent.Attribute("YMax"), SpatialReference = map.SpatialReference };
                maps.Add(map);
            }
            return maps;
        }

        private static ILayer ReadLayer(XElement element, string folder)
        {
            if (element.Name == "GroupLayer")
            {
                var group = new GroupLayerClass { Name = (string)element.Attribute("Name"), Visible = (bool)element.Attribute("Visible"), Expanded = (bool)element.Attribute("Expanded") };
                foreach (var layer in element.Elements()) group.Add(ReadLayer(layer, folder));
                return group;
            }
            // A feature class no longer found leaves the layer without its data (not valid), as in the host.
            return new FeatureLayerClass
            {
                Name = (string)element.Attribute("Name"),
                Visible = (bool)element.Attribute("Visible"),
                Selectable = (bool)element.Attribute("Selectable"),
                DefinitionExpression = (string)element.Attribute("DefinitionExpression"),
                FeatureClass = OpenDataset(element, folder) as IFeatureClass,
            };
        }

        private static object OpenDataset(XElement element, string folder)
        {
            string path = (string)element.Attribute("Workspace");
            if (!Path.IsPathRooted(path.Replace('\\', Path.DirectorySeparatorChar))) path = Path.Combine(folder, path);
            string factoryName = (string)element.Attribute("Factory");
            Type factoryType = factoryName == null ? null : typeof(MapDocumentClass).Assembly.GetType(factoryName);
            if (factoryType == null) return null;
            var factory = (IWorkspaceFactory)Activator.CreateInstance(factoryType);
            if (!factory.IsWorkspace(path)) return null;
            try
            {
                return ((IFeatureWorkspace)factory.OpenFromFile(path, 0)).OpenTable((string)element.Attribute("Dataset"));
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return null;
            }
        }
    }
}
