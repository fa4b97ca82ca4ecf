// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (esriCmdBarType).
namespace ESRI.ArcGIS.SystemUI
{
    public enum esriCmdBarType
    {
        esriCmdBarTypeToolbar = 0,
        esriCmdBarTypeMenu = 1,
        esriCmdBarTypeShortcutMenu = 2,
    }
}
