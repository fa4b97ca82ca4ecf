// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ISimpleRenderer).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ISimpleRenderer
    {
        ISymbol Symbol { get; set; }
        string Label { get; set; }
        string Description { get; set; }
    }
}
