// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IProximityOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface IProximityOperator
    {
    }
}
