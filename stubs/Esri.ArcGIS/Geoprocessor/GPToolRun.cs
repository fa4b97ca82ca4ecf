// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (GPToolRun).
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.ArcGIS.Geoprocessor
{
    /// <summary>One run of a tool: where it reports, whether it may overwrite, whether it was cancelled.</summary>
    public sealed class GPToolRun
    {
        private readonly GeoProcessorResultClass m_result;
        private readonly ITrackCancel m_trackCancel;

        internal GPToolRun(Geoprocessor geoprocessor, GeoProcessorResultClass result, ITrackCancel trackCancel)
        {
            Overwrite = geoprocessor.OverwriteOutput;
            m_result = result;
            m_trackCancel = trackCancel;
        }

        public bool Overwrite { get; }

        public void Warning(string message) => m_result.AddMessage(1, "WARNING: " + message);

        public void Output(object output) => m_result.AddOutput(output);

        public void CheckCancel()
        {
            if (m_trackCancel != null && !m_trackCancel.Continue()) throw new OperationCanceledException();
        }
    }
}
