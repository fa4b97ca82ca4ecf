// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public class SimpleMarkerSymbol
    {
    }
}
