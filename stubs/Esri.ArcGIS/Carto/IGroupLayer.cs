// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGroupLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGroupLayer
    {
    }
}
