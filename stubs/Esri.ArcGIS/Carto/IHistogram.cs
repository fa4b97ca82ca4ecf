// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IHistogram).
namespace ESRI.ArcGIS.Carto
{
    public interface IHistogram
    {
    }
}
