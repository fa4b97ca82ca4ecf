// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ProgressDialogFactoryClass).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    /// <summary>Makes progress dialogs; a cancel on the dialog goes to the given cancel tracker.</summary>
    public class ProgressDialogFactoryClass : IProgressDialogFactory
    {
        public IStepProgressor Create(ITrackCancel trackCancel, int hWnd)
        {
            var dialog = new ProgressDialogClass(trackCancel);
            if (trackCancel != null) trackCancel.Progressor = dialog;
            return dialog;
        }
    }
}
