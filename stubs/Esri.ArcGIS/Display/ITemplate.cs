// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ITemplate).
namespace ESRI.ArcGIS.Display
{
    public interface ITemplate
    {
    }
}
