/*
 * Collects the name of a 2D result item and a choice between runoff and runoff volume. The base
 * dialog runs ValidateInput on OK and stays open with a warning until a result is picked.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.ControlSections
{
    /// <summary>
    /// Asks for the 2D result whose control section values are shown, and whether runoff volumes
    /// are shown instead of runoffs.
    /// </summary>
    public class FormLoadControlSectionResults : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbResult;
        private readonly RadioButton rbtRunoff;
        private readonly RadioButton rbtVolume;

        public FormLoadControlSectionResults(IFogProject project)
        {
            Text = "Control section results";

            cmbResult = Create2DItemSelection(project, ItemType.ResultItem);
            // Both radio buttons sit in valuePanel, so checking one clears the other. Runoff
            // starts checked, so ShowVolume is false unless the user switches.
            rbtRunoff = new RadioButton { Text = "Runoff", AutoSize = true, Checked = true };
            rbtVolume = new RadioButton { Text = "Runoff volume", AutoSize = true };
            var valuePanel = new FlowLayoutPanel { AutoSize = true };
            valuePanel.Controls.Add(rbtRunoff);
            valuePanel.Controls.Add(rbtVolume);

            AddRow("Result", cmbResult);
            AddRow("Values", valuePanel);
        }

        public string ResultName
        {
            get { return (string)cmbResult.GetSelectedValue(); }
        }

        public bool ShowVolume
        {
            get { return rbtVolume.Checked; }
        }

        protected override string ValidateInput()
        {
            // A null and an empty name both count as no choice.
            return string.IsNullOrEmpty(ResultName) ? "Choose a 2D result." : null;
        }
    }
}
