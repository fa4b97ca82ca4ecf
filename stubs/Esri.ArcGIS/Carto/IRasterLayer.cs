// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IRasterLayer
    {
    }
}
