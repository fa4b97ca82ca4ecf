// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (esriSRGeoCSType).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriSRGeoCSType
    {
        esriSRGeoCS_WGS1984 = 4326,
    }
}
