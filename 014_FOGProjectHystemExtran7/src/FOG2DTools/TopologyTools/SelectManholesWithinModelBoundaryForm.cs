using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Asks how far inside the model boundary a manhole must lie to be selected, and whether
    /// storage manholes stay selected.
    /// </summary>
    public class SelectManholesWithinModelBoundaryForm : Fog2DToolDialog
    {
        private readonly NumericUpDown numDistance;
        private readonly CheckBox chkIncludeStorages;

        public SelectManholesWithinModelBoundaryForm()
        {
            Text = "Select manholes within model boundary";

            numDistance = new NumericUpDown { DecimalPlaces = 2, Minimum = 0M, Maximum = 10000M, Increment = 1M, Value = 0M };
            chkIncludeStorages = new CheckBox { Text = "Include storage manholes", AutoSize = true };
            AddRow("Distance to the boundary [m]", numDistance);
            AddRow(chkIncludeStorages);
        }

        public double Distance
        {
            get { return (double)numDistance.Value; }
        }

        public bool IncludeStorages
        {
            get { return chkIncludeStorages.Checked; }
        }
    }
}
