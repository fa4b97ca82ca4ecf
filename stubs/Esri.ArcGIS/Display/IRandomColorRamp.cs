// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IRandomColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IRandomColorRamp : IColorRamp
    {
        int MinSaturation { get; set; }
        int MaxSaturation { get; set; }
        int MinValue { get; set; }
        int MaxValue { get; set; }
        int StartHue { get; set; }
        int EndHue { get; set; }
        bool UseSeed { get; set; }
        int Seed { get; set; }
    }
}
