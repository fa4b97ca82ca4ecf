// Stands in for the ArcObjects library ESRI.ArcGIS.Display (CartographicLineSymbol).
namespace ESRI.ArcGIS.Display
{
    public class CartographicLineSymbol : CartographicLineSymbolClass
    {
    }
}
