using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.Simulation;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7SimulationJobsTests
    {
        [Fact]
        public void Starting_a_simulation_without_an_installed_engine_reports_that_no_compatible_engine_is_found()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // What the Extran parameter set runs when its simulation is started.
                var simulation = (IHe7Simulation)fixture.Structure.Simulation;

                Assert.Throws<FogSimulationException>(() => simulation.StartSimulation(new He7SimulationParameters { MainParameterSetId = "E1" }));
            }
        }
    }
}
