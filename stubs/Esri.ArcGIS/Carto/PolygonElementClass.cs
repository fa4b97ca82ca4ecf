// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (PolygonElementClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class PolygonElementClass : ElementBase, IFillShapeElement
    {
        public IFillSymbol Symbol { get; set; } = new SimpleFillSymbolClass();
        protected override ISymbol DrawingSymbol => Symbol as ISymbol;
    }
}
