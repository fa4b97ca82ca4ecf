// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IGradientFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IGradientFillSymbol
    {
    }
}
