// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (IGPProcess).
namespace ESRI.ArcGIS.Geoprocessor
{
    public interface IGPProcess
    {
    }
}
