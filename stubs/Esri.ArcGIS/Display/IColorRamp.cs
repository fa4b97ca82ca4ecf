// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IColorRamp).
namespace ESRI.ArcGIS.Display
{
    public interface IColorRamp
    {
    }
}
