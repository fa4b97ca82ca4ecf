// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (CancelTrackerClass).
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Tracks a cancel request; Continue turns false once Cancel was called.</summary>
    public class CancelTrackerClass : ITrackCancel
    {
        private bool m_cancelled;

        public bool CancelOnClick { get; set; }
        public bool CancelOnKeyPress { get; set; }
        public int CheckTime { get; set; }
        public IProgressor Progressor { get; set; }

        public bool Continue()
        {
            return !m_cancelled;
        }

        public void Cancel()
        {
            m_cancelled = true;
        }

        public void Reset()
        {
            m_cancelled = false;
        }

        public void StartTimer(int hWnd, int Milliseconds)
        {
        }

        public void StopTimer()
        {
        }
    }
}
