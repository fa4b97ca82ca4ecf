// Stands in for the ArcObjects library ESRI.ArcGIS.Display (GradientFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public class GradientFillSymbol : GradientFillSymbolClass
    {
    }
}
