/*
 * Launches the external 2D simulation executable, which sits in the directory of the installed HE7
 * simulation engine. The command line passes a work directory and a fixed control file; the result
 * directory name is only stored for callers.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Simulation;
using Fog.Project.HE7Flooding2D;

namespace FOG.Project.HystemExtran7.FOG2DTools.Simulation
{
    class Simulation2DStarter : ProcessStarter
    {
        private const string m_exeName = "Simulation2D.exe";
        private string m_arguments;
        public Simulation2DStarter(string workDirectoryPath, string resultDirectoryName)
        {
            // The work directory is quoted so a path with spaces stays one argument, followed by
            // the control file name and the -pipe switch.
            m_arguments = $"\"{workDirectoryPath}\" Steuer0.xml -pipe";
            this.ResultDirectoryName = resultDirectoryName;
        }
        public string ResultDirectoryName { get; }

        public string MyExeNamePublic { get { return this.ExeName; } }

        protected override string ExeName
        {
            get
            {
                var simulatorApplicationLocation = this.LocateSimulatorApplicationLocation();
                // Reached only when GetDirectoryName returns null, because a missing engine
                // already throws inside the locator method.
                if (simulatorApplicationLocation == null)
                {
                    return "";
                }
                return System.IO.Path.Combine(simulatorApplicationLocation, m_exeName);
            }
        }
        public override string Name { get { return Resources.SIMULATION_2D_NAME; } }

        public override EProcessType ProcessType => EProcessType.Simulation;

        protected override string Arguments => m_arguments;

        private string LocateSimulatorApplicationLocation()
        {
            var engineLocator = new HystemExtran7.Simulation.He7SimulationEngineLocator();
            var engineLocation = engineLocator.FindEngine();
            if (engineLocation == null)
            {
                // A missing engine stops the start with a simulation exception rather than
                // yielding an empty path.
                throw new FogSimulationException(Resources.HE_7_SIMULATOR_IS_NOT_INSTALLED);
            }

            return System.IO.Path.GetDirectoryName(engineLocation.Path);
        }
    }
}
