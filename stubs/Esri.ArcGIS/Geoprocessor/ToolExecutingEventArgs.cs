// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ToolExecutingEventArgs).
using System;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.ArcGIS.Geoprocessor
{
    public class ToolExecutingEventArgs : EventArgs
    {
        public ToolExecutingEventArgs(IGeoProcessorResult result)
        {
            GPResult = result;
        }

        public IGeoProcessorResult GPResult { get; }
    }
}
