// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPnt).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPnt
    {
    }
}
