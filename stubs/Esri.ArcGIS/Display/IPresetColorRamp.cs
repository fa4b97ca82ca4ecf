// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IPresetColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IPresetColorRamp : IColorRamp
    {
        void set_Color(int index, IColor color);
        int NumberOfPresetColors { get; set; }
    }
}
