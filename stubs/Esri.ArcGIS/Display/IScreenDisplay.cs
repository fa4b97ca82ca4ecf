// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IScreenDisplay).
namespace ESRI.ArcGIS.Display
{
    public interface IScreenDisplay : IDisplay
    {
        int hWnd { get; set; }
        void Invalidate(ESRI.ArcGIS.Geometry.IEnvelope rect, bool erase, short cacheIndex);
        void UpdateWindow();
    }
}
