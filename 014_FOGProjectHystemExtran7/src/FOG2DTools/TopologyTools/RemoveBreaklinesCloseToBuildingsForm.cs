/*
 * Builds a distance dialog shared by topology tools. The caller passes the help code, decides
 * whether the selected-features check box is shown, and may rename the distance label through
 * DistanceLabel. ValidateInput accepts only a distance above zero.
 */
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Asks for the distance of a topology tool (its label set by the tool) and, where the tool
    /// offers it, whether only the selected features are processed.
    /// </summary>
    public class RemoveBreaklinesCloseToBuildingsForm : Fog2DToolDialog
    {
        private readonly Label lblDistance;
        private readonly NumericUpDown numDistance;
        private readonly CheckBox chkSelectedFeaturesOnly;

        public RemoveBreaklinesCloseToBuildingsForm(FogHelpCodes helpCode, bool showSelectedFeaturesOption)
        {
            Text = "Remove breaklines close to buildings";
            DialogHelpCode = helpCode;

            numDistance = new NumericUpDown { DecimalPlaces = 2, Minimum = 0M, Maximum = 10000M, Increment = 0.1M, Value = 1M };
            // The label that AddRow returns is kept so that DistanceLabel can rename this row
            // later.
            lblDistance = AddRow("Distance [m]", numDistance);
            // The check box is always created, even when it is not added to the dialog. This lets
            // SelectedFeaturesOnly and SelectedFeaturesCheckboxEnabled work without null checks.
            // When the box is not shown, it stays unchecked unless the setter is used.
            chkSelectedFeaturesOnly = new CheckBox { Text = "Selected features only", AutoSize = true, Visible = showSelectedFeaturesOption };
            if (showSelectedFeaturesOption)
            {
                AddRow(chkSelectedFeaturesOnly);
            }
        }

        public string DistanceLabel
        {
            get { return lblDistance.Text; }
            set { lblDistance.Text = value; }
        }

        public double Distance
        {
            get { return (double)numDistance.Value; }
        }

        public bool SelectedFeaturesOnly
        {
            get { return chkSelectedFeaturesOnly.Checked; }
            set { chkSelectedFeaturesOnly.Checked = value; }
        }

        public bool SelectedFeaturesCheckboxEnabled
        {
            get { return chkSelectedFeaturesOnly.Enabled; }
            set { chkSelectedFeaturesOnly.Enabled = value; }
        }

        protected override string ValidateInput()
        {
            return numDistance.Value > 0M ? null : "The distance must be greater than zero.";
        }
    }
}
