// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFillShapeElement).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IFillShapeElement
    {
        IFillSymbol Symbol { get; set; }
    }
}
