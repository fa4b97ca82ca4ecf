// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (esriJobStatus).
namespace ESRI.ArcGIS.Geoprocessing
{
    public enum esriJobStatus
    {
        esriJobNew = 0,
        esriJobSubmitted = 1,
        esriJobWaiting = 2,
        esriJobExecuting = 3,
        esriJobSucceeded = 4,
        esriJobFailed = 5,
        esriJobTimedOut = 6,
        esriJobCancelling = 7,
        esriJobCancelled = 8,
        esriJobDeleting = 9,
        esriJobDeleted = 10,
    }
}
