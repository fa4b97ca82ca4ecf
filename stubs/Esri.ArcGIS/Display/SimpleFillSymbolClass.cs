// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleFillSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class SimpleFillSymbolClass : ESRI.ArcGIS.Display.ISimpleFillSymbol
    {
    }
}
