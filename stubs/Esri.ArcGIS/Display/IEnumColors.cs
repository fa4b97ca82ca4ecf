// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IEnumColors).
namespace ESRI.ArcGIS.Display
{
    public interface IEnumColors
    {
    }
}
