using System;
using ProjectUpdater.Updaters;
using Xunit;

namespace FOG.Tests.Updater
{
    public class ProjectUpdaterCollectorTests
    {
        [Fact]
        public void Collecting_updaters_fails_when_no_project_assembly_beside_it_holds_one()
        {
            // The folder holds FOGProject.dll, whose external updater is abstract; the project types'
            // updaters come with their own FOGProject*.dll.
            var collector = new ProjectUpdaterCollector();

            Exception error = Assert.ThrowsAny<Exception>(() => collector.CollectAvailableProjectFactories());

            Assert.StartsWith("No updater is found in the target location", error.Message);
        }
    }
}
