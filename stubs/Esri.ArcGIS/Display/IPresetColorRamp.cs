// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IPresetColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IPresetColorRamp
    {
    }
}
