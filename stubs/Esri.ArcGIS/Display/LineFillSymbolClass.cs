// Stands in for the ArcObjects library ESRI.ArcGIS.Display (LineFillSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class LineFillSymbolClass : SymbolBase, ILineFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public double Angle { get; set; }
        public ILineSymbol LineSymbol { get; set; } = new SimpleLineSymbolClass();
        public double Offset { get; set; }
        public double Separation { get; set; } = 5;
    }
}
