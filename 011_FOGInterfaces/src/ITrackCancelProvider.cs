using ESRI.ArcGIS.esriSystem;

namespace FOG.Interfaces
{
    /// <summary>
    /// Produces ArcObjects cancel trackers that long operations poll to detect a user cancel.
    /// </summary>
    public interface ITrackCancelProvider
    {
        /// <summary>
        /// Создать отслеживатели отмены операции.
        /// </summary>
        /// <returns>Отслеживатель отмены.</returns>
        ITrackCancel CreateCancelTracker();
    }
}
