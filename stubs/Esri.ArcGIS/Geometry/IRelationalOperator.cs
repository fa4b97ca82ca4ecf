// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IRelationalOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface IRelationalOperator
    {
    }
}
