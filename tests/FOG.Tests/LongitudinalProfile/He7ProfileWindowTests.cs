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
