// Stands in for the ArcObjects library ESRI.ArcGIS.Output (IExport).
namespace ESRI.ArcGIS.Output
{
    public interface IExport
    {
        string ExportFileName { get; set; }
        double Resolution { get; set; }
        ESRI.ArcGIS.Geometry.IEnvelope PixelBounds { get; set; }
    }
}
