/*
 * Plain message-only exception for reporting geoprocessing failures.
 */
using System;

namespace FOG.Common.Utilities
{
    public class FogGeoprocessingException : Exception
    {
        public FogGeoprocessingException(string message) : base(message) { }
    }
}
