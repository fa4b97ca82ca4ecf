/*
 * Opens the new-project dialog on a fixture's configuration and walks all its nested controls. It
 * checks that the captions have text, that every control fits inside its parent's client area, and
 * that no control overlaps a sibling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Project;
using FOG.Project.ProjectManagement;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class LocalizableFormLayoutTests
    {
        /// <summary>
        /// All flattens the control tree depth-first. Each control comes before its children, and
        /// ErrorWindow controls are skipped along with their children.
        /// </summary>
        private static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().Where(c => c.GetType().Name != "ErrorWindow").SelectMany(c => new[] { c }.Concat(All(c)));

        [Fact]
        public void The_new_project_dialog_lays_out_its_controls_from_its_resources()
        {
            // The fixture is used only to supply the configuration manager for the dialog's file
            // system.
            using (var fixture = new He7ProjectFixture())
            using (var dialog = new NewProjectDialog(new FogWorkspaceFileSystem(fixture.Extension.ConfigurationManager)))
            {
                // The form reads its texts, places and sizes through ApplyResources: every caption has
                // a text, and every control lies inside its parent, apart from its neighbours.
                Assert.False(string.IsNullOrEmpty(dialog.Text));
                foreach (Control c in All(dialog))
                {
                    if (c is Label || c is ButtonBase || c is GroupBox)
                        Assert.False(string.IsNullOrEmpty(c.Text), c.Name + " has no text");
                    // Bounds is in the parent's client coordinates, so it is compared with the
                    // parent's ClientRectangle.
                    Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), c.Name + " lies outside " + c.Parent.Name);
                    // Siblings are compared pairwise. ErrorWindow controls are left out here as
                    // well.
                    Assert.DoesNotContain(c.Parent.Controls.Cast<Control>(), s => s != c && s.GetType().Name != "ErrorWindow" && s.Bounds.IntersectsWith(c.Bounds));
                }
            }
        }
    }
}
