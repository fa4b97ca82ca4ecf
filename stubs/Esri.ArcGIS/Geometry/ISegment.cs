// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISegment).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISegment
    {
    }
}
