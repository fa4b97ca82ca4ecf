// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleMarkerSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class SimpleMarkerSymbolClass : SymbolBase, ISimpleMarkerSymbol
    {
        public double Angle { get; set; }
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
        public bool Outline { get; set; }
        public IColor OutlineColor { get; set; } = new RgbColorClass();
        public double OutlineSize { get; set; } = 1;
        protected override double BoundaryMargin => Size / 2;
    }
}
