// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IProgressDialogFactory).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IProgressDialogFactory
    {
        IStepProgressor Create(ITrackCancel trackCancel, int hWnd);
    }
}
