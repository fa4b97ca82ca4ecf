// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleLineSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class SimpleLineSymbolClass : ESRI.ArcGIS.Display.ISimpleLineSymbol
    {
    }
}
