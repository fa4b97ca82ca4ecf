// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (esriSelectionResultEnum).
namespace ESRI.ArcGIS.Carto
{
    public enum esriSelectionResultEnum
    {
        esriSelectionResultNew = 0,
        esriSelectionResultAdd = 1,
        esriSelectionResultSubtract = 2,
        esriSelectionResultAnd = 3,
        esriSelectionResultXOR = 4,
    }
}
