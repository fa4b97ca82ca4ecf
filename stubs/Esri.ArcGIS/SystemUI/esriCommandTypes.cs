// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (esriCommandTypes).
namespace ESRI.ArcGIS.SystemUI
{
    public enum esriCommandTypes
    {
        esriCmdTypeCommand = 0,
    }
}
