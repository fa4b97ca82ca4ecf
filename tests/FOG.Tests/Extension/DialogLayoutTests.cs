/*
 * Opens each listed dialog through its command's click handler in a fixture project where one pipe
 * and its two manholes are selected. A modal dialog is caught by the fixture's Answer callback
 * while the click runs. A modeless dialog is looked up in the open forms after the click returns.
 * Either way, the same closure measures the form's layout and cancels it. Faults from all dialogs
 * go into one list, so a single run reports every broken dialog, not just the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Extension
{
    public class DialogLayoutTests
    {
        // Each command with the dialog it opens, a pipe and its manholes selected.
        private static readonly Tuple<Type, string>[] Dialogs =
        {
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.Design.CreateMissingManholesCommand), "CreateMissingManholeParametersDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.Design.NetworkErrorCheckingCommand), "FogValidatorSettingsDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.Design.SnappingPipeToManholeCommand), "SnappingPipeToManholeForm"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.AssignValues.PipeLevelEqualToManholeLevelCommand), "AssignmentOptionsDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.ProjectManagement.BatchRenamePipesAccordingToUpperManholeCommand), "RenamePipeAccordingToUpperManholeForm"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Selection.SelectionManagerCommand), "He7GroupsDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.Identify.GroupEditingCommand), "He7FogGroupEditingDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Selection.FogDisplayGroupOnMapCommand), "GroupSelectionDialog"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.Network.NetworkStatisticsCommand), "FrmUebersicht"),
            Tuple.Create(typeof(Fog.HystemExtran.Extension.ImportExport.FogImportFromMapinfoAllazoCommand), "AllazoMapinfoImportDialog"),
        };

        [Fact]
        public void The_dialogs_of_the_commands_have_a_title_and_lay_out_their_controls_inside_their_parents_without_overlaps_and_with_texts()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature pipe = fixture.AddPipe("H1", s1, s2);
                fixture.Select("Pipe", pipe);
                fixture.Select("Manhole", s1);
                fixture.Select("Manhole", s2);
                var faults = new List<string>();
                foreach (Tuple<Type, string> dialog in Dialogs)
                {
                    // Prefixes each fault with the dialog's type name. Setting Cancel before
                    // closing makes a modal ShowDialog return without applying anything.
                    Action<Form> measureAndClose = form =>
                    {
                        faults.AddRange(Faults(form).Select(fault => dialog.Item2 + ": " + fault));
                        form.DialogResult = DialogResult.Cancel;
                        form.Close();
                    };
                    // Stays false when the click returns without the Answer callback having seen
                    // the named form, which is the case the modeless lookup below handles.
                    bool opened = false;
                    fixture.Answer(dialog.Item2, form => { opened = true; measureAndClose(form); }, () => ClickBehindLicence(fixture, dialog.Item1));
                    // The selection manager and the group editing stay open after the click returns.
                    Form modeless = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == dialog.Item2);
                    // DoEvents first lets the freshly shown modeless form process its pending
                    // messages before its bounds are measured.
                    if (!opened && modeless != null)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        measureAndClose(modeless);
                        opened = true;
                    }
                    // The fixture's output goes into the message, so a dialog that never opened
                    // shows what the command reported instead.
                    Assert.True(opened, dialog.Item2 + " did not open: " + fixture.Output);
                }

                Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
            }
        }

        /// <summary>
        /// Resolves the command's class ID through the registrar, finds its item on the host's
        /// command bars, and invokes the non-public OnClicked declared on FogBaseMxCommandItem on
        /// the created command. Looking the method up on the base type lets one reflection call
        /// serve every derived command.
        /// </summary>
        private static void ClickBehindLicence(He7ProjectFixture fixture, Type command)
        {
            var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(command.FullName).ClsidText);
            typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.EnsureCommand(), null);
        }

        /// <summary>
        /// Yields one text per layout fault. These are a blank title, a form higher than 1000
        /// pixels, and, for each visible control, lying outside its parent's client area, a blank
        /// text, or overlapping a sibling.
        /// </summary>
        private static IEnumerable<string> Faults(Form form)
        {
            if (string.IsNullOrWhiteSpace(form.Text)) yield return "no title";
            if (form.Height > 1000) yield return "height " + form.Height;
            // Children of an UpDownBase are skipped, since the numeric and domain up-down controls
            // place their own inner parts.
            foreach (Control control in He7ProjectFixture.Controls(form).Where(c => c.Visible && !(c.Parent is UpDownBase)))
            {
                Control parent = control.Parent;
                // A parent with AutoScroll may hold content beyond its client rectangle, so only
                // non-scrolling parents get the containment check.
                if (!(parent is ScrollableControl scrollable && scrollable.AutoScroll) && !parent.ClientRectangle.Contains(control.Bounds))
                    yield return control.Name + " " + control.Bounds + " outside " + parent.Name + " " + parent.ClientRectangle;
                // Labels of height 3 or less, such as separator lines, need no text, and a button
                // with an image needs none either.
                if ((control is ButtonBase || control is Label && control.Height > 3) && string.IsNullOrWhiteSpace(control.Text) && (control as ButtonBase)?.Image == null)
                    yield return control.GetType().Name + " " + control.Name + " without text";
                // Only siblings that come before the control in its parent's collection are
                // compared. So if A precedes B and they intersect, the pair is reported once,
                // while checking B.
                Control overlapped = parent.Controls.Cast<Control>().TakeWhile(c => c != control).FirstOrDefault(c => c.Visible && c.Bounds.IntersectsWith(control.Bounds));
                if (overlapped != null && !(parent is UpDownBase))
                    yield return control.Name + " " + control.Bounds + " over " + overlapped.Name + " " + overlapped.Bounds;
            }
        }
    }
}
