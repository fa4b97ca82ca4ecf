// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ICartographicLineSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ICartographicLineSymbol
    {
    }
}
