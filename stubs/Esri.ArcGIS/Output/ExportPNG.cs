// Stands in for the ArcObjects library ESRI.ArcGIS.Output (ExportPNG).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    /// <summary>The settings of a PNG export: file, resolution (96 dpi until set) and pixel bounds.</summary>
    public class ExportPNG : IExport
    {
        public string ExportFileName { get; set; }
        public double Resolution { get; set; } = 96;
        public IEnvelope PixelBounds { get; set; }
    }
}
