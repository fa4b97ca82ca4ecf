// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ICommandBar).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface ICommandBar
    {
        ICommandItem Add(UID uid, object index = null);
        ICommandItem CreateMacroItem(string Name, int faceID, string Action, object index = null);
        ICommandItem CreateMenu(UID menuId, object index = null);
        void Dock(esriDockFlags dockFlags, object referenceBar = null);
        ICommandItem Find(object identifier, bool noRecurse = false);
        bool IsVisible();
        void Popup(int X = 0, int Y = 0);
    }
}
