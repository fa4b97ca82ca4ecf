// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ProgressChangedEventArgs).
using System;

namespace ESRI.ArcGIS.Geoprocessor
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(ProgressChangedType type, string message, int percentage)
        {
            ProgressChangedType = type;
            Message = message;
            ProgressPercentage = percentage;
        }

        public ProgressChangedType ProgressChangedType { get; }
        public string Message { get; }
        public int ProgressPercentage { get; }
    }
}
