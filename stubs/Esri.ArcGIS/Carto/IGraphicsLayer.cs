// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGraphicsLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGraphicsLayer
    {
    }
}
