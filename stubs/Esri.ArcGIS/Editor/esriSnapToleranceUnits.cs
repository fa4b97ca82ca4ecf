// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (esriSnapToleranceUnits).
namespace ESRI.ArcGIS.Editor
{
    public enum esriSnapToleranceUnits
    {
        esriSnapTolerancePixels = 0,
        esriSnapToleranceMapUnits = 1,
    }
}
