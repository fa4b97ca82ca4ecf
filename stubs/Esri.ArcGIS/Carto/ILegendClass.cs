// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendClass).
namespace ESRI.ArcGIS.Carto
{
    public class ILegendClass
    {
    }
}
