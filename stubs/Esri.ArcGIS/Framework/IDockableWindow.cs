// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindow).
namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindow
    {
    }
}
