// Stands in for the ArcObjects library ESRI.ArcGIS.Display (CartographicLineSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class CartographicLineSymbolClass : SymbolBase, ICartographicLineSymbol, ILineProperties
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Width { get; set; } = 1;
        public esriLineCapStyle Cap { get; set; }
        public esriLineJoinStyle Join { get; set; }
        public double MiterLimit { get; set; } = 1;
        public ILineDecoration LineDecoration { get; set; }
        public bool DecorationOnTop { get; set; }
        public double Offset { get; set; }
        public ITemplate Template { get; set; } = new TemplateClass();
        protected override double BoundaryMargin => Width / 2;
    }
}
