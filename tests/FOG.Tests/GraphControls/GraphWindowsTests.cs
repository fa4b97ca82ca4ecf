using System.IO;
using ArcMap;
using ESRI.ArcGIS.esriSystem;
using Fog.HystemExtran.Extension;
using FOG.GraphControls;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class GraphWindowsTests
    {
        [Fact]
        public void The_host_opens_the_time_series_viewer_window_empty_until_a_viewer_is_put_in()
        {
            Host host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(FOG.Extension.FOGLongitudinalProfile).Assembly });
            using (HiddenWindow.TryCreate(host.Application, new StringWriter()))
            {
                host.StartExtensions(false);
                var window = (HostDockableWindow)host.Application.GetDockableWindow(new UIDClass { Value = "FOG.GraphControls.TimeSeriesViewer" });

                Assert.NotNull(window.Definition);
                Assert.Null(window.CreationError);
                Assert.Equal(global::FOG.Common.Properties.Resources.CAPTION_TIME_SERIES_VIEWER, window.Caption);
                var form = Assert.IsType<FormTimeSeriesViewer>(window.ChildControl);
                Assert.Same(form, window.Definition.UserData);
                Assert.Empty(form.Controls);
            }
        }
    }
}
