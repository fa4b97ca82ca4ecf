// Stands in for the ArcObjects library ESRI.ArcGIS.Output (ExportPDFClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    /// <summary>The settings of a PDF export: file, resolution (96 dpi until set) and pixel bounds.</summary>
    public class ExportPDFClass : IExport
    {
        public string ExportFileName { get; set; }
        public double Resolution { get; set; } = 96;
        public IEnvelope PixelBounds { get; set; }
    }
}
