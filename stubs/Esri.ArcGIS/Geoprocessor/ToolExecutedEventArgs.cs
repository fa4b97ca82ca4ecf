// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ToolExecutedEventArgs).
using System;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.ArcGIS.Geoprocessor
{
    public class ToolExecutedEventArgs : EventArgs
    {
        public ToolExecutedEventArgs(IGeoProcessorResult result)
        {
            GPResult = result;
        }

        public IGeoProcessorResult GPResult { get; }
    }
}
