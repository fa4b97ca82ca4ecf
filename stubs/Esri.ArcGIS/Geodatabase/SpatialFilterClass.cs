// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (SpatialFilterClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class SpatialFilterClass : ESRI.ArcGIS.Geodatabase.ISpatialFilter
    {
    }
}
