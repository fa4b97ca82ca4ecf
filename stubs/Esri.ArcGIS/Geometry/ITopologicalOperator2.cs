// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITopologicalOperator2).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator2
    {
    }
}
