// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILineElement).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }
}
