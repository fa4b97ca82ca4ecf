// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineProperties).
namespace ESRI.ArcGIS.Display
{
    public interface ILineProperties
    {
    }
}
