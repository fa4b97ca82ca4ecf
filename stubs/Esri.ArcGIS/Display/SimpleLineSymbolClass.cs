// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleLineSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class SimpleLineSymbolClass : SymbolBase, ISimpleLineSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Width { get; set; } = 1;
        public esriSimpleLineStyle Style { get; set; }
        protected override double BoundaryMargin => Width / 2;
    }
}
