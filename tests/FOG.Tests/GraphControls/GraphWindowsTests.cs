/*
 * For each graph window's ProgID, starts the host with the extension assemblies and a hidden
 * window, then asks the host for the dockable window. The test checks that the window was created
 * without error, takes its caption from the shared resources and holds an empty form while no
 * project is open.
 */
using System.IO;
using ArcMap;
using ESRI.ArcGIS.esriSystem;
using Fog.HystemExtran.Extension;
using FOG.GraphControls.ArcMapCommons;
using Xunit;

namespace FOG.Tests.GraphControls
{
    // The program keeps its application context in statics: this start runs beside no other.
    [Collection(nameof(FOG.Tests.Start.HeExtensionStartTests))]
    public class GraphWindowsTests
    {
        [Theory]
        [InlineData("FOG.GraphControls.LongitudinalProfile", "CAPTION_PROFILE_WINDOW")]
        [InlineData("FOG.GraphControls.TimeSeriesViewer", "CAPTION_TIME_SERIES_VIEWER")]
        [InlineData("FOG.GraphControls.TimeSeriesEditor", "CAPTION_TIME_SERIES_EDITOR")]
        [InlineData("FOG.GraphControls.CrossingSectionsEditor", "CAPTION_CROSSING_SECTION_EDITOR")]
        public void The_host_opens_the_graph_window_empty_under_its_own_caption_while_no_project_is_open(string progId, string caption)
        {
            Host host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(FOG.Extension.FOGLongitudinalProfile).Assembly });
            var output = new StringWriter();
            // Any text the hidden window writes goes to output, and from there into the failure
            // message.
            using (HiddenWindow.TryCreate(host.Application, output))
            {
                host.StartExtensions(false);
                var window = (HostDockableWindow)host.Application.GetDockableWindow(new UIDClass { Value = progId });

                Assert.NotNull(window.Definition);
                Assert.True(window.CreationError == null, output + " " + window.CreationError);
                // The expected caption is looked up by its key, using the resources' own culture.
                Assert.Equal(global::FOG.Common.Properties.Resources.ResourceManager.GetString(caption, global::FOG.Common.Properties.Resources.Culture), window.Caption);
                var form = Assert.IsAssignableFrom<FogDockableWindowForm>(window.ChildControl);
                Assert.Empty(form.Controls);
            }
        }
    }
}
