/*
 * Exception type that only passes its message to the base Exception constructor.
 */
using System;

namespace FOG.Project.Topology
{
    /// <summary>
    /// Topology warning exception
    /// </summary>
    public class FogTopologyWarningException : Exception
    {
        public FogTopologyWarningException(string message) :
            base(message)
        { }
    }
}
