// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ITrackCancel).
namespace ESRI.ArcGIS.esriSystem
{
    public interface ITrackCancel
    {
        bool CancelOnClick { get; set; }
        bool CancelOnKeyPress { get; set; }
        int CheckTime { get; set; }
        IProgressor Progressor { get; set; }
        bool Continue();
        void Cancel();
        void Reset();
        void StartTimer(int hWnd, int Milliseconds);
        void StopTimer();
    }
}
