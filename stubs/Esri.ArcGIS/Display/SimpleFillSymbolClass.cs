// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleFillSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class SimpleFillSymbolClass : SymbolBase, ISimpleFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public esriSimpleFillStyle Style { get; set; }
    }
}
