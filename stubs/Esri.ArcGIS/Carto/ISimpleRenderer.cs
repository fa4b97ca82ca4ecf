// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ISimpleRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface ISimpleRenderer
    {
    }
}
