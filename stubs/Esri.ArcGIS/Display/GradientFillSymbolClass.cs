// Stands in for the ArcObjects library ESRI.ArcGIS.Display (GradientFillSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class GradientFillSymbolClass : SymbolBase, IGradientFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public IColorRamp ColorRamp { get; set; }
        public double GradientAngle { get; set; }
        public double GradientPercentage { get; set; } = 1;
        public int IntervalCount { get; set; } = 5;
        public esriGradientFillStyle Style { get; set; }
    }
}
