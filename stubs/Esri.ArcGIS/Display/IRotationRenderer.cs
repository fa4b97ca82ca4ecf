// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IRotationRenderer).
namespace ESRI.ArcGIS.Display
{
    public interface IRotationRenderer
    {
    }
}
