using System.IO;
using System.Linq;
using ArcMap;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using Fog.Extension;
using Fog.HystemExtran.Extension;
using Fog.HystemExtran.Extension.LongitudinalProfile;
using Fog.HystemExtran.Extension.Network.Design;
using Fog.HystemExtran.Extension.Parameters;
using FOG.Project.HystemExtran7.Results.TimeSerieViewer;
using Xunit;

namespace FOG.Tests.Start
{
    // The program keeps its application context in statics, one host a process: this start runs alone.
    [CollectionDefinition(nameof(HeExtensionStartTests), DisableParallelization = true)]
    [Collection(nameof(HeExtensionStartTests))]
    public class HeExtensionStartTests
    {
        [Fact]
        public void The_host_starts_the_extension_as_far_as_the_licence_allows_and_offers_its_commands_and_windows()
        {
            Host host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(BelnoTra).Assembly, typeof(He7ViewerManagerWindow).Assembly });
            var output = new StringWriter();
            RunResult result;
            HostDockableWindow window;
            // Dialogs shown during the start go to output, which the licence assertion reads
            // later.
            using (HiddenWindow.TryCreate(host.Application, output))
            {
                host.StartExtensions(true);
                // The command is addressed by its full type name; without a licence the host
                // reports NotEnabled.
                result = host.Run(typeof(He7RunoffConcentrationAssistantCommand).FullName, output);
                // The window is looked up by its class GUID, written in the braced "B" format.
                window = (HostDockableWindow)host.Application.GetDockableWindow(new UIDClass { Value = typeof(He7ViewerManagerWindow).GUID.ToString("B") });
                // This check runs while the hidden window still exists.
                Assert.IsType<He7ViewerManagerWindow>(window.Definition);
            }

            var extension = Assert.IsType<FogHeExtension>(host.Application.FindExtensionByName("FOG Hystem Extran Extension"));
            // Startup went through to its end: only then does the extension take the state the user switched on.
            Assert.Equal(esriExtensionState.esriESEnabled, extension.State);
            // The start's message is the licence's: no licence file is found.
            Assert.Contains(output.ToString().Split('\n'), line => line.StartsWith("Dialog ") && line.Contains(".lic"));
            // The tool's GUID must be listed in the MxCommands component category.
            Assert.Contains(typeof(NewManholesTool).GUID, ComponentCategories.ClassesOf(nameof(MxCommands)));
            // The menus sort their commands by tooltip, which needs the started extension.
            HostCommandBar assistants = host.Application.HostCommandBars.Bars.Single(b => b.ComClass?.Type == typeof(He7AssistantsMenue));
            // The assistants menu must list 14 items.
            Assert.Equal(14, assistants.Items.Count);
            Assert.Equal(RunResult.NotEnabled, result);
            Assert.Null(window.CreationError);
            Assert.Empty(host.Problems);
        }

        [Fact]
        public void The_commands_keyed_for_every_project_type_show_their_captions()
        {
            Host host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(BelnoTra).Assembly, typeof(He7ViewerManagerWindow).Assembly });
            using (HiddenWindow.TryCreate(host.Application, new StringWriter()))
            {
                host.StartExtensions(true);
            }

            // Single fails if any of these types is registered more than once or not at all.
            foreach (var type in new[] { typeof(NewManholesTool), typeof(NewManholesAtDistanceTool), typeof(MoveFeaturesTool), typeof(LoadProfileManagerCommand) })
            {
                HostCommandItem item = host.Application.HostCommandBars.RegisteredItems().Single(i => i.ComClass.Type == type);
                Assert.False(string.IsNullOrEmpty(item.Caption), type.Name);
                // A caption equal to the item's name fails the test.
                Assert.NotEqual(item.Name, item.Caption);
            }
        }
    }
}
