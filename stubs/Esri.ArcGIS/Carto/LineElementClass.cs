// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LineElementClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class LineElementClass : ElementBase, ILineElement
    {
        public ILineSymbol Symbol { get; set; } = new SimpleLineSymbolClass();
        protected override ISymbol DrawingSymbol => Symbol;
    }
}
