// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendItem).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendItem
    {
    }
}
