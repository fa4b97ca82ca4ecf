/*
 * Empty abstract base for simulation results; its protected constructor lets only derived classes
 * create instances.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport.ResultLayers;
using FOG.Project.Results.ResultLayers;

namespace FOG.Project.ExportImport.Results
{
    public abstract class FOGBaseSimulationResults
    {
        protected FOGBaseSimulationResults()
        {
        }
    }
}
