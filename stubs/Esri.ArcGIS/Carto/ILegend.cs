// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegend).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegend
    {
    }
}
