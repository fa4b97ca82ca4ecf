// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (MessagesCreatedEventArgs).
using System;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.ArcGIS.Geoprocessor
{
    public class MessagesCreatedEventArgs : EventArgs
    {
        public MessagesCreatedEventArgs(IGeoProcessorResult result)
        {
            GPResult = result;
        }

        public IGeoProcessorResult GPResult { get; }
    }
}
