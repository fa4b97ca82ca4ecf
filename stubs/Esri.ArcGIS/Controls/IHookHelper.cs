// Stands in for the ArcObjects library ESRI.ArcGIS.Controls (IHookHelper).
namespace ESRI.ArcGIS.Controls
{
    public interface IHookHelper
    {
    }
}
