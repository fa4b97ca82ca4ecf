using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.LongitudinalProfile
{
    public class He7ProfileWindowTests
    {
        [Fact]
        public void The_profile_window_of_an_HE7_project_holds_the_profile_dialog_as_its_user_data()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogDockableWindowImpl window = fixture.Project.DockableWindowImplementations.GetImplementation<ILongitudinalProfileDataset>();

                Assert.IsAssignableFrom<ILongitudalProfileDialog>(window.WindowUserData);
                Assert.Same(window.ImplementingControl, window.WindowUserData);
                window.ImplementingControl.Dispose();
            }
        }

        [Fact]
        public void A_crossing_pipe_of_an_HE7_project_keeps_the_default_assignment_type()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 7), fixture.AddManhole("S2", 30, 0, 6.8));
                pipes.SetRowValue(pipe, "FromLevel", 7.0);
                pipes.SetRowValue(pipe, "ToLevel", 6.8);
                pipe.Store();
                ILongitudinalProfileElementsUpdater updater = fixture.Project.GuiConfiguration.ProfileElementsUpdater;
                updater.CurrentProject = fixture.Project;
                updater.PipeElement = pipes;

                ICrossingPipeObject crossing = updater.CreateCrossingPipeObject(
                    pipes.FogObjectGroup.GetObject(pipe.OID), (IPolyline)pipe.ShapeCopy, GeometryUtils.CreatePointAsIs(15, 0));

                Assert.Equal(6.9, crossing.CrossLevel.Value, 6);
                Assert.Equal(PipeLevelLocationType.Top, crossing.AssignmentType);
            }
        }

        [Fact]
        public void The_profile_options_open_before_the_profile_window_was_shown()
        {
            using (var fixture = new He7ProjectFixture())
            {
                bool opened = false;

                fixture.Answer("ProfileOptionsDialog", dialog => { opened = true; dialog.Close(); }, fixture.Extension.ProfileManager.ShowProfileOptions);

                Assert.True(opened, fixture.Output.ToString());
                Assert.False(fixture.Structure.LongitudinalSections.EditorDockableWindow.IsVisible());
            }
        }
    }
}
