// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public class SimpleFillSymbol : ESRI.ArcGIS.Display.SimpleFillSymbolClass
    {
    }
}
