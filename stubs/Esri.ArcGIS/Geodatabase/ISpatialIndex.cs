// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISpatialIndex).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISpatialIndex
    {
    }
}
