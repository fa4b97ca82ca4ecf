// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (esriCommandTypes).
namespace ESRI.ArcGIS.SystemUI
{
    public enum esriCommandTypes
    {
        esriCmdTypeCommand = 0,
        esriCmdTypeMenu = 1,
        esriCmdTypeToolbar = 2,
        esriCmdTypeTool = 3,
        esriCmdTypeToolControl = 4,
    }
}
