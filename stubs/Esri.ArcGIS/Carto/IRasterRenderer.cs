// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IRasterRenderer
    {
    }
}
