// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapLayers).
namespace ESRI.ArcGIS.Carto
{
    public interface IMapLayers
    {
    }
}
