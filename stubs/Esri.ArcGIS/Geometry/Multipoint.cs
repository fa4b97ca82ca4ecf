// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Multipoint).
namespace ESRI.ArcGIS.Geometry
{
    public class Multipoint : ESRI.ArcGIS.Geometry.MultipointClass
    {
    }
}
