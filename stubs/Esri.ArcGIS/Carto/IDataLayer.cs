// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataLayer
    {
    }
}
