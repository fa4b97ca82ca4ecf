// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MarkerElement).
namespace ESRI.ArcGIS.Carto
{
    public class MarkerElement : MarkerElementClass
    {
    }
}
