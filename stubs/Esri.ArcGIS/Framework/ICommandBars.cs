// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ICommandBars).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Framework
{
    public interface ICommandBars
    {
        int Count { get; }
        ICommandItem Find(object identifier, bool noRecurse = false, bool noCreate = false);
        ICommandBar Create(string Name, esriCmdBarType barType);
        bool LargeIcons { get; set; }
        bool ShowToolTips { get; set; }
        void HideAllToolbars();
    }
}
