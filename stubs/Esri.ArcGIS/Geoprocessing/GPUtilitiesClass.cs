// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (GPUtilitiesClass).
namespace ESRI.ArcGIS.Geoprocessing
{
    public class GPUtilitiesClass : ESRI.ArcGIS.Geoprocessing.IGPUtilities
    {
    }
}
