// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LegendGroupClass).
namespace ESRI.ArcGIS.Carto
{
    public class LegendGroupClass : ESRI.ArcGIS.Carto.ILegendGroup
    {
    }
}
