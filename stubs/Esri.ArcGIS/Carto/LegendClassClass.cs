// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LegendClassClass).
namespace ESRI.ArcGIS.Carto
{
    public class LegendClassClass : ESRI.ArcGIS.Carto.ILegendClass
    {
    }
}
