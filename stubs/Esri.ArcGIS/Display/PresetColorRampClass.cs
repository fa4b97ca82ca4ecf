// Stands in for the ArcObjects library ESRI.ArcGIS.Display (PresetColorRampClass).
namespace ESRI.ArcGIS.Display
{
    public class PresetColorRampClass : ESRI.ArcGIS.Display.IPresetColorRamp
    {
    }
}
