// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ITableHistogram).
namespace ESRI.ArcGIS.Carto
{
    public interface ITableHistogram
    {
    }
}
