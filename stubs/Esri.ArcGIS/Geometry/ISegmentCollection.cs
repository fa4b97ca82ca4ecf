// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISegmentCollection).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISegmentCollection
    {
    }
}
