// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendGroup).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendGroup
    {
    }
}
