// Stands in for the ArcObjects library ESRI.ArcGIS.CatalogUI (GxDialogClass).
namespace ESRI.ArcGIS.CatalogUI
{
    public class GxDialogClass : ESRI.ArcGIS.CatalogUI.IGxDialog
    {
    }
}
