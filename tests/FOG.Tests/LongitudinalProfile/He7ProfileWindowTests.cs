/*
 * Checks parts of the longitudinal profile in an He7 project fixture. The dockable window for
 * profile datasets must use its control, a profile dialog, as its user data. A crossing pipe must
 * take its level by interpolation along the pipe and keep the Top assignment, and loading the map
 * selection must fit the view around the loaded manholes and pipe. The options dialog must open
 * without the profile window being shown, and a setting stored with a decimal point must read back
 * the same under a culture whose decimal sign is a comma.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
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
                // The shared updater from the GUI configuration is pointed at this project and the
                // Pipe element before it creates the crossing object.
                ILongitudinalProfileElementsUpdater updater = fixture.Project.GuiConfiguration.ProfileElementsUpdater;
                updater.CurrentProject = fixture.Project;
                updater.PipeElement = pipes;

                // The point (15, 0) lies halfway along the pipe from 7.0 at station 0 to 6.8 at
                // station 30, so the cross level is 6.9.
                ICrossingPipeObject crossing = updater.CreateCrossingPipeObject(
                    pipes.FogObjectGroup.GetObject(pipe.OID), (IPolyline)pipe.ShapeCopy, GeometryUtils.CreatePointAsIs(15, 0));

                Assert.Equal(6.9, crossing.CrossLevel.Value, 6);
                Assert.Equal(PipeLevelLocationType.Top, crossing.AssignmentType);
            }
        }

        [Fact]
        public void The_profile_view_fits_the_manholes_and_pipe_loaded_from_the_map_selection()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // M1's TopLevel 103 and the bottoms 99 and 99.5 give the vertical extent and the
                // 50 m pipe the horizontal one; the ranges allow the view a margin of up to 5
                // sideways and 1 vertically.
                IFeature m1 = fixture.AddManhole("M1", 0, 0, 99), m2 = fixture.AddManhole("M2", 50, 0, 99.5);
                fixture.Structure["Manhole"].SetRowValue(m1, "TopLevel", 103.0);
                m1.Store();
                IFeature p1 = fixture.AddPipe("P1", m1, m2);
                fixture.Structure["Pipe"].SetRowValue(p1, "StructureType", (int)HePipeStructureType.Pipe);
                fixture.Structure["Pipe"].SetRowValue(p1, "Length", 50.0);
                p1.Store();
                fixture.Select("Manhole", m1);
                fixture.Select("Manhole", m2);
                fixture.Select("Pipe", p1);

                fixture.Answer("None", dialog => { }, fixture.Extension.ProfileManager.LoadMapSelectionToProfile);

                var profile = (IProfileMirrorSource)fixture.Extension.ProfileManager;
                IDomain2D view = profile.CurrentPhysicalDomains[profile.ProfileDataset.MainProfileUnit];
                Assert.InRange(view.MinX, -5, 0);
                Assert.InRange(view.MaxX, 50, 55);
                Assert.InRange(view.MinY, 98, 99);
                Assert.InRange(view.MaxY, 103, 104);
            }
        }

        [Fact]
        public void The_profile_options_open_before_the_profile_window_was_shown()
        {
            using (var fixture = new He7ProjectFixture())
            {
                bool opened = false;

                // The handler records that the options dialog appeared and closes it; the fixture
                // output serves as the failure message if it did not.
                fixture.Answer("ProfileOptionsDialog", dialog => { opened = true; dialog.Close(); }, fixture.Extension.ProfileManager.ShowProfileOptions);

                Assert.True(opened, fixture.Output.ToString());
                // The editor dockable window is still hidden, so the options opened without it.
                Assert.False(fixture.Structure.LongitudinalSections.EditorDockableWindow.IsVisible());
            }
        }

        [Fact]
        public void A_profile_setting_written_with_a_decimal_point_reads_the_same_where_the_decimal_sign_is_a_comma()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var settings = new FOG.Project.LongitudinalProfileSettingProvider(fixture.Extension.ConfigurationManager.CurrentUser);
                // The value is written as the string "1.5" with a point, then read as float and as
                // double while de-DE, which uses a decimal comma, is the current culture.
                settings.SetValue("Scale.Vertical", "Factor", "1.5");
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                float single;
                double number;
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    single = settings.GetValue("Scale.Vertical", "Factor", 0f);
                    number = settings.GetValue("Scale.Vertical", "Factor", 0d);
                }
                finally
                {
                    // Restoring the previous culture in finally keeps a failing read from leaving
                    // de-DE on the test thread.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }

                Assert.Equal(1.5f, single);
                Assert.Equal(1.5, number);
            }
        }
    }
}
