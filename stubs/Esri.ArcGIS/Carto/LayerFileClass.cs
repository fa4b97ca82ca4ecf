// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LayerFileClass).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A layer file: one layer kept under the file's path. A file this process did not save is read in
    /// its plain form, an XML document describing a feature layer without data source:
    /// <code>
    /// &lt;Layer Type="FeatureLayer" Name="..." Visible="true"&gt;
    ///   &lt;Renderer Type="Simple" Symbol="Line|Marker|Fill" Color="r,g,b" Size="2" Label="..."/&gt;
    ///   &lt;Labels Display="true"&gt;&lt;LabelClass Name="..." Where="..." Expression="[Field]"/&gt;&lt;/Labels&gt;
    /// &lt;/Layer&gt;
    /// </code>
    /// </summary>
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
            Layer = s_saved.TryGetValue(System.IO.Path.GetFullPath(Path), out var layer) ? layer : Read(XDocument.Load(Path).Root);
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
            // Save keeps the layer object itself in a process-wide table keyed by full path,
            // ignoring case, and writes only the layer's name to the file. ArcObjects writes the
            // whole layer into the layer file instead, so here a saved file gives its layer back
            // only within the same process.
            s_saved[System.IO.Path.GetFullPath(m_path)] = Layer;
            File.WriteAllText(m_path, Layer?.Name ?? string.Empty);
        }

        public void Close()
        {
            Layer = null;
            m_path = null;
        }

        /// <summary>
        /// Only checks that the file exists, whereas ArcObjects checks that it is a valid layer
        /// file.
        /// </summary>
        public bool get_IsLayerFile(string Path) => File.Exists(Path);

        private static ILayer Read(XElement root)
        {
            if (root == null || root.Name != "Layer" || (string)root.Attribute("Type") != "FeatureLayer")
                throw new InvalidDataException("The layer file holds no feature layer.");
            var layer = new FeatureLayerClass
            {
                Name = (string)root.Attribute("Name") ?? string.Empty,
                Visible = (bool?)root.Attribute("Visible") ?? true,
                DefinitionExpression = (string)root.Attribute("Definition") ?? string.Empty,
            };
            XElement renderer = root.Element("Renderer");
            if (renderer != null)
            {
                layer.Renderer = new SimpleRendererClass { Symbol = ReadSymbol(renderer), Label = (string)renderer.Attribute("Label") ?? string.Empty };
            }
            XElement labels = root.Element("Labels");
            if (labels != null)
            {
                layer.DisplayAnnotation = (bool?)labels.Attribute("Display") ?? true;
                layer.AnnotationProperties.Clear();
                foreach (XElement labelClass in labels.Elements("LabelClass"))
                {
                    layer.AnnotationProperties.Add(new LabelEngineLayerPropertiesClass
                    {
                        Class = (string)labelClass.Attribute("Name") ?? "Default",
                        WhereClause = (string)labelClass.Attribute("Where") ?? string.Empty,
                        Expression = (string)labelClass.Attribute("Expression") ?? string.Empty,
                        FeatureLayer = layer,
                    });
                }
            }
            return layer;
        }

        private static ISymbol ReadSymbol(XElement renderer)
        {
            int[] rgb = ((string)renderer.Attribute("Color") ?? "0,0,0").Split(',').Select(c => int.Parse(c.Trim(), CultureInfo.InvariantCulture)).ToArray();
            IColor color = new RgbColorClass { Red = rgb[0], Green = rgb[1], Blue = rgb[2] };
            double size = double.Parse((string)renderer.Attribute("Size") ?? "1", CultureInfo.InvariantCulture);
            switch ((string)renderer.Attribute("Symbol"))
            {
                case "Marker":
                    return (ISymbol)new SimpleMarkerSymbolClass { Color = color, Size = size };
                case "Fill":
                    return (ISymbol)new SimpleFillSymbolClass { Color = color };
                default:
                    return (ISymbol)new SimpleLineSymbolClass { Color = color, Width = size };
            }
        }
    }
}
