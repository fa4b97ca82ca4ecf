// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IColor).
namespace ESRI.ArcGIS.Display
{
    public interface IColor
    {
    }
}
