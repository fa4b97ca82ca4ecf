// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IColorRamp
    {
        IEnumColors Colors { get; }
        string Name { get; set; }
        int Size { get; set; }
        void CreateRamp(out bool ok);
        IColor get_Color(int index);
    }
}
