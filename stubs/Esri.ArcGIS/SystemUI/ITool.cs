// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (ITool).
namespace ESRI.ArcGIS.SystemUI
{
    public interface ITool
    {
    }
}
