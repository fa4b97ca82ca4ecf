// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILegendClass
    {
        string Label { get; set; }
        string Description { get; set; }
        ISymbol Symbol { get; set; }
    }
}
