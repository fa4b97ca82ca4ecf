// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LayerFileClass).
using System;
using System.Collections.Generic;
using System.IO;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A layer file: one layer kept under the file's path.</summary>
    public class LayerFileClass : ILayerFile
    {
        private static readonly Dictionary<string, ILayer> s_saved = new Dictionary<string, ILayer>(StringComparer.OrdinalIgnoreCase);
        private string m_path;

        public ILayer Layer { get; private set; }

        public string Filename => m_path;

        public void Open(string Path)
        {
            if (!File.Exists(Path)) throw new FileNotFoundException("The layer file was not found.", Path);
            m_path = Path;
            s_saved.TryGetValue(System.IO.Path.GetFullPath(Path), out var layer);
            Layer = layer;
        }

        public void New(string Path)
        {
            m_path = Path;
        }

        public void ReplaceContents(ILayer layer)
        {
            Layer = layer;
        }

        public void Save()
        {
            s_saved[System.IO.Path.GetFullPath(m_path)] = Layer;
            File.WriteAllText(m_path, Layer?.Name ?? string.Empty);
        }

        public void Close()
        {
            Layer = null;
            m_path = null;
        }

        public bool get_IsLayerFile(string Path) => File.Exists(Path);
    }
}
