// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IProgressDialog2).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IProgressDialog2 : IStepProgressor
    {
        string Title { get; set; }
        string Description { get; set; }
        bool CancelEnabled { get; set; }
        esriProgressAnimationTypes Animation { get; set; }
        void ShowDialog();
        void HideDialog();
    }
}
