using System.Linq;
using FOG.Project.ProjectManagement.Update;
using ProjectUpdater.Updaters;
using Xunit;

namespace FOG.Tests.Updater
{
    public class ProjectUpdaterCollectorTests
    {
        [Fact]
        public void Collecting_updaters_finds_the_project_types_updater_beside_it()
        {
            // The folder holds FOGProjectHystemExtran7.dll, whose external updater the collector loads
            // and prepares; FOGProject.dll's own updater is abstract.
            var collector = new ProjectUpdaterCollector();

            collector.CollectAvailableProjectFactories();

            IFogExternalProjectUpdator updater = Assert.Single(collector.ToCollection());
            Assert.Equal("He7ExternalProjectUpdater", updater.GetType().Name);
        }
    }
}
