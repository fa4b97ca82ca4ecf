// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BaseCustomLayer).
namespace ESRI.ArcGIS.Carto
{
    public class BaseCustomLayer
    {
    }
}
