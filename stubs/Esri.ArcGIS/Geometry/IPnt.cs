// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPnt).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPnt
    {
        double X { get; set; }
        double Y { get; set; }
        void SetCoords(double X, double Y);
    }
}
