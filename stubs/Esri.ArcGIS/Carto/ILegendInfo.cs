// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendInfo).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendInfo
    {
    }
}
