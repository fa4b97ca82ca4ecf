/*
 * Holds an external result file's identifier, import time, path and make-current flag as plain
 * settable properties.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public class FogExternalResultName : IFogExternalResultName
    {
        public string GUID { get; set; }

        public DateTime ImportDate { get; set; }

        public bool MakeCurrent { get; set; }

        public string FilePath { get; set; }

        public FogExternalResultName()
        {
        }
    }
}
