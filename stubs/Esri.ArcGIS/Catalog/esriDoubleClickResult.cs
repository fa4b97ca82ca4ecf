// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (esriDoubleClickResult).
namespace ESRI.ArcGIS.Catalog
{
    public enum esriDoubleClickResult
    {
        esriDCRDefault = 0,
        esriDCRChooseAndDismiss = 1,
        esriDCRShowChildren = 2,
    }
}
