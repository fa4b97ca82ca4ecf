// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITopologicalOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator
    {
    }
}
