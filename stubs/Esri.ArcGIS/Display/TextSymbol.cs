// Stands in for the ArcObjects library ESRI.ArcGIS.Display (TextSymbol).
namespace ESRI.ArcGIS.Display
{
    public class TextSymbol : TextSymbolClass
    {
    }
}
