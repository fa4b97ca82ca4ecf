// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (Geoprocessor).
namespace ESRI.ArcGIS.Geoprocessor
{
    public class Geoprocessor
    {
    }
}
