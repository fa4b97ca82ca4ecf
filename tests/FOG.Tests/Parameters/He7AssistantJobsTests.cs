using System.IO;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FogHeInterfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Parameters
{
    public class He7AssistantJobsTests
    {
        [Fact]
        public void The_pipe_loss_assistant_opens_on_the_exported_network_and_cancelled_leaves_the_pipes_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement pipes = fixture.Structure["Pipe"];
                pipes.SetRowValue(pipe, "StructureType", 1);
                pipes.SetRowValue(pipe, "Length", 30.0);
                pipe.Store();
                var output = new StringWriter();

                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                    provider.NativeAssistantsFactory.CreatePipeLossAssistant().Run();
                }

                Assert.StartsWith("Dialog \"Individualkonzept\"", output.ToString());
                Assert.DoesNotContain("MessageBox", output.ToString());
                Assert.Equal(1, pipes.RowCount);
            }
        }
    }
}
