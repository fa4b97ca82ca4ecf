// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ArrowMarkerSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class ArrowMarkerSymbolClass : SymbolBase, IArrowMarkerSymbol
    {
        public double Angle { get; set; }
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public double Length { get; set; } = 8;
        public double Width { get; set; } = 5;
        public esriArrowMarkerStyle Style { get; set; }
        protected override double BoundaryMargin => Size / 2;
    }
}
