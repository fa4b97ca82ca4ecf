// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LegendClassClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class LegendClassClass : ILegendClass
    {
        public string Label { get; set; }
        public string Description { get; set; }
        public ISymbol Symbol { get; set; }
    }
}
