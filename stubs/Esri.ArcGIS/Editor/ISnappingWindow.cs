// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (ISnappingWindow).
namespace ESRI.ArcGIS.Editor
{
    public interface ISnappingWindow
    {
        void RefreshContents();
    }
}
