using System;
using FOG.Common;

namespace FOG.Project.Simulation
{
    /// <summary>
    /// Raised when a simulation can't be prepared or started, e.g. when the simulator or the
    /// computation directory is missing.
    /// </summary>
    [Serializable]
    public class FogSimulationException : FOGException
    {
        public FogSimulationException(string message) : base(message)
        {
        }
    }
}
