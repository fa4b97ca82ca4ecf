// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindow).
namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindow
    {
        string Caption { get; set; }
        string ID { get; }
        string Name { get; }
        object UserData { get; }
        bool IsVisible();
        void Show(bool Show);
        void Dock(esriDockFlags dockFlags, IDockableWindow referenceWindow = null, int size = 0);
    }
}
