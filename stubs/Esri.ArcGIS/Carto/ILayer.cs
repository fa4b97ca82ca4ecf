// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayer).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
    }
}
