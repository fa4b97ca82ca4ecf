// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (IToolControl).
namespace ESRI.ArcGIS.SystemUI
{
    public interface IToolControl
    {
        int hWnd { get; }
        bool OnDrop(esriCmdBarType barType);
        void OnFocus(ICompletionNotify complete);
    }
}
