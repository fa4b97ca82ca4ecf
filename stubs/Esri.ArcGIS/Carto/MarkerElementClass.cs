// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MarkerElementClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class MarkerElementClass : ElementBase, IMarkerElement
    {
        public IMarkerSymbol Symbol { get; set; } = new SimpleMarkerSymbolClass();
        protected override ISymbol DrawingSymbol => Symbol;
    }
}
