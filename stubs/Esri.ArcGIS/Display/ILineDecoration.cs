// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineDecoration).
namespace ESRI.ArcGIS.Display
{
    public interface ILineDecoration
    {
    }
}
