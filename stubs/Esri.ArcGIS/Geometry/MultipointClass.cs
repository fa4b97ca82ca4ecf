// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (MultipointClass).
namespace ESRI.ArcGIS.Geometry
{
    public class MultipointClass : ESRI.ArcGIS.Geometry.IMultipoint
    {
    }
}
