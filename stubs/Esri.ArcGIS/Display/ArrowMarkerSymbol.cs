// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ArrowMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public class ArrowMarkerSymbol : ArrowMarkerSymbolClass
    {
    }
}
