/*
 * Starts a simulation from a supplied set of simulation parameters and returns nothing.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Simulation
    {
        void StartSimulation(IHe7SimulationParameters simulationParameters);
    }
}
