// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MapDocumentClass).
using System;
using System.Collections.Generic;
using System.IO;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A map document: maps and a layout, kept in memory under the document's path.</summary>
    public class MapDocumentClass : IMapDocument
    {
        private static readonly Dictionary<string, List<IMap>> s_saved = new Dictionary<string, List<IMap>>(StringComparer.OrdinalIgnoreCase);
        private List<IMap> m_maps = new List<IMap>();

        public string DocumentFilename { get; private set; }
        public int MapCount => m_maps.Count;
        public IMap get_Map(int Index) => m_maps[Index];
        public IPageLayout PageLayout { get; private set; } = new PageLayoutClass();
        public IActiveView ActiveView => m_maps.Count > 0 ? (IActiveView)m_maps[0] : (IActiveView)PageLayout;

        public void Open(string sDocument, string bsPassword = "")
        {
            if (!File.Exists(sDocument)) throw new FileNotFoundException("The map document was not found.", sDocument);
            DocumentFilename = sDocument;
            m_maps = s_saved.TryGetValue(Path.GetFullPath(sDocument), out var maps) ? new List<IMap>(maps) : new List<IMap> { new MapClass() };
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
            s_saved[Path.GetFullPath(sDocument)] = new List<IMap>(m_maps);
            using (var writer = new StreamWriter(sDocument))
                foreach (var map in m_maps)
                {
                    writer.WriteLine(map.Name);
                    for (int i = 0; i < map.LayerCount; i++) writer.WriteLine("  " + map.get_Layer(i).Name);
                }
        }

        public void Close()
        {
            m_maps = new List<IMap>();
            DocumentFilename = null;
        }

        public void ReplaceContents(object pObject)
        {
            if (pObject is IMap map) m_maps = new List<IMap> { map };
            else if (pObject is IPageLayout layout) PageLayout = layout;
        }
    }
}
