// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IGradientFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IGradientFillSymbol : IFillSymbol
    {
        IColorRamp ColorRamp { get; set; }
        double GradientAngle { get; set; }
        double GradientPercentage { get; set; }
        int IntervalCount { get; set; }
        esriGradientFillStyle Style { get; set; }
    }
}
