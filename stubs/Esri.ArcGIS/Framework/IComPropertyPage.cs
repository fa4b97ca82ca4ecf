// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IComPropertyPage).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IComPropertyPage
    {
        string Title { get; set; }
        int Priority { get; set; }
        int Height { get; }
        int Width { get; }
        string HelpFile { get; }
        int get_HelpContextID(int controlID);
        bool IsPageDirty { get; }
        IComPropertyPageSite PageSite { set; }
        int Activate(int parentHWnd, ESRI.ArcGIS.Carto.tagRECT rect, bool bModal);
        void Deactivate();
        bool Applies(ISet objects);
        void SetObjects(ISet objects);
        void Apply();
        void Cancel();
        void Show();
        void Hide();
    }
}
