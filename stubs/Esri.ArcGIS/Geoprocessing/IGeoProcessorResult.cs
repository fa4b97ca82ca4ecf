// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessorResult).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessorResult
    {
        esriJobStatus Status { get; }
        int MaxSeverity { get; }
        int MessageCount { get; }
        object ReturnValue { get; }
        string GetMessages(int severity);
        string GetMessage(int Index);
        object GetOutput(int Index);
        void Cancel();
    }
}
