// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ArrowMarkerSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class ArrowMarkerSymbolClass
    {
    }
}
