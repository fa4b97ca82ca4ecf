// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMarkerElement).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IMarkerElement
    {
        IMarkerSymbol Symbol { get; set; }
    }
}
