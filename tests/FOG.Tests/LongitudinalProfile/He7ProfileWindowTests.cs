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
    }
}
