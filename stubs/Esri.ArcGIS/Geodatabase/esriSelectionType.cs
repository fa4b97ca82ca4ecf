// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSelectionType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSelectionType
    {
        esriSelectionTypeIDSet = 1,
        esriSelectionTypeSnapshot = 2,
        esriSelectionTypeHybrid = 3,
    }
}
