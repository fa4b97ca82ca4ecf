// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleLineSymbol).
namespace ESRI.ArcGIS.Display
{
    public class SimpleLineSymbol : ESRI.ArcGIS.Display.SimpleLineSymbolClass
    {
    }
}
