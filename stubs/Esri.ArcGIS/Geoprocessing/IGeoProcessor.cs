// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessor).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>
    /// Only these members are declared here, while the library interface has many more, such as
    /// AddToolbox.
    /// </summary>
    public interface IGeoProcessor
    {
        bool AddOutputsToMap { get; set; }
        bool OverwriteOutput { get; set; }
        bool LogHistory { get; set; }
        IGeoProcessorResult Execute(string Name, IVariantArray ValueArray, ITrackCancel TrackCancel);
        void SetEnvironmentValue(string environmentName, object Value);
        object GetEnvironmentValue(string environmentName);
    }
}
