// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (GeoProcessorResultClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geoprocessing
{
    /// <summary>How a tool run ended, with its messages.</summary>
    public class GeoProcessorResultClass : IGeoProcessorResult2
    {
        private readonly List<KeyValuePair<int, string>> m_messages = new List<KeyValuePair<int, string>>();
        private readonly List<object> m_outputs = new List<object>();

        public esriJobStatus Status { get; internal set; } = esriJobStatus.esriJobNew;
        public int MaxSeverity => m_messages.Count == 0 ? 0 : m_messages.Max(m => m.Key);
        public int MessageCount => m_messages.Count;
        public object ReturnValue => m_outputs.FirstOrDefault();
        public int OutputCount => m_outputs.Count;

        internal void AddMessage(int severity, string message)
        {
            m_messages.Add(new KeyValuePair<int, string>(severity, message));
        }

        internal void AddOutput(object output)
        {
            m_outputs.Add(output);
        }

        public string GetMessages(int severity)
        {
            return string.Join(Environment.NewLine, m_messages.Where(m => m.Key >= severity).Select(m => m.Value));
        }

        public string GetMessage(int Index) => m_messages[Index].Value;

        public object GetOutput(int Index) => m_outputs[Index];

        public void Cancel()
        {
            // Cancel only changes the status and does not stop a run that is in progress, as
            // ArcObjects would.
            if (Status == esriJobStatus.esriJobExecuting || Status == esriJobStatus.esriJobNew) Status = esriJobStatus.esriJobCancelled;
        }
    }
}
