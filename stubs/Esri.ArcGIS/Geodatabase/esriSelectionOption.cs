// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSelectionOption).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSelectionOption
    {
        esriSelectionOptionNormal = 1,
        esriSelectionOptionOnlyOne = 2,
        esriSelectionOptionEmpty = 3,
    }
}
