// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (Geoprocessor).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.ArcGIS.Geoprocessor
{
    /// <summary>Runs tools: each tool does its work on the in-memory data and reports through a result.</summary>
    public class Geoprocessor : IGeoProcessor, ESRI.ArcGIS.Geoprocessing.IGeoProcessor2
    {
        private readonly Dictionary<string, object> m_environment = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public bool AddOutputsToMap { get; set; } = true;
        public bool OverwriteOutput { get; set; }
        public bool LogHistory { get; set; } = true;
        public bool TemporaryMapLayers { get; set; }
    public bool AddToResults { get; set; } = true;

        /// <summary>The geoprocessor object underneath, as the host exposes it.</summary>
        public ESRI.ArcGIS.Geoprocessing.IGeoProcessor IGeoProcessor => this;

        public event EventHandler<ToolExecutingEventArgs> ToolExecuting;
        public event EventHandler<ToolExecutedEventArgs> ToolExecuted;
        public event EventHandler<MessagesCreatedEventArgs> MessagesCreated;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public object Execute(IGPProcess process, ITrackCancel trackCancel)
        {
            var result = Run(process, trackCancel);
            if (result.Status == esriJobStatus.esriJobFailed)
                throw new System.Runtime.InteropServices.COMException(result.GetMessages(2), unchecked((int)0x80004005));
            return result;
        }

        /// <summary>Runs the tool and reports it through the events, as a queued run would.</summary>
        public IGeoProcessorResult2 ExecuteAsync(IGPProcess process)
        {
            // The tool runs at once on the calling thread and this returns only after the tool has
            // finished, whereas ArcGIS queues the run and returns before the tool ends.
            return Run(process, null);
        }

        public IGeoProcessorResult Execute(string Name, IVariantArray ValueArray, ITrackCancel TrackCancel)
        {
            // Running a tool by name always throws here, unlike ArcGIS, which looks the tool up in
            // its toolboxes.
            throw new NotSupportedException("Tools are run by their objects; the tool " + Name + " is not known by name.");
        }

        public object Validate(IGPProcess process, bool updateValues, bool validateOutput = false)
        {
            // Always returns null without checking anything, whereas ArcGIS returns the validation
            // messages.
            return null;
        }

        public void SetEnvironmentValue(string environmentName, object Value)
        {
            m_environment[environmentName] = Value;
        }

        public object GetEnvironmentValue(string environmentName)
        {
            return m_environment.TryGetValue(environmentName, out var value) ? value : null;
        }

        private GeoProcessorResultClass Run(IGPProcess process, ITrackCancel trackCancel)
        {
            var result = new GeoProcessorResultClass();
            ToolExecuting?.Invoke(this, new ToolExecutingEventArgs(result));
            var tool = process as GPToolBase ?? throw new ArgumentException("The tool " + process?.ToolName + " cannot run here.");
            result.Status = esriJobStatus.esriJobExecuting;
            result.AddMessage(0, "Executing: " + process.ToolName);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangedType.Message, "Executing: " + process.ToolName, 0));
            try
            {
                if (trackCancel != null && !trackCancel.Continue())
                {
                    result.Status = esriJobStatus.esriJobCancelled;
                }
                else
                {
                    tool.Run(new GPToolRun(this, result, trackCancel));
                    result.Status = esriJobStatus.esriJobSucceeded;
                    result.AddMessage(0, "Succeeded: " + process.ToolName);
                }
            }
            catch (OperationCanceledException)
            {
                result.Status = esriJobStatus.esriJobCancelled;
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                result.Status = esriJobStatus.esriJobFailed;
                result.AddMessage(2, "ERROR: " + ex.Message);
            }
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangedType.Progress, null, 100));
            MessagesCreated?.Invoke(this, new MessagesCreatedEventArgs(result));
            ToolExecuted?.Invoke(this, new ToolExecutedEventArgs(result));
            return result;
        }
    }
}
