/*
 * Builds a COM-visible menu that groups the commands for starting a simulation, managing results,
 * results layers and time series; the caption comes from resources and Name is a fixed string.
 */
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using Fog.HystemExtran.Extension.Simulation;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("fa5538fc-db77-475e-91f9-0dee9ac01b46")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.SimulationAndResultsMenue")]
    public class SimulationAndResultsMenue : FogMenu
    {
        public SimulationAndResultsMenue()
            : base()
        {
            // Entries appear in the menu in the order they are added here.
            AddItem(typeof(He7StartSimulationCommand));
            AddItem(typeof(ResultsManagerCommand));
            AddItem(typeof(ResultsLayersCommand));
            AddItem(typeof(Network.TimeSeriesCommand));
        }
        public override string Caption => Resources.SIMULATION_AND_RESULTS_MENUE_CAPTION;
        public override string Name => "SimulationAndResultsMenue";
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
