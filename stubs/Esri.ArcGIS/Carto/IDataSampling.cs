// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataSampling).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataSampling
    {
    }
}
