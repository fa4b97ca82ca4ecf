// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ICartographicLineSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ICartographicLineSymbol : ILineSymbol
    {
        esriLineCapStyle Cap { get; set; }
        esriLineJoinStyle Join { get; set; }
        double MiterLimit { get; set; }
    }
}
