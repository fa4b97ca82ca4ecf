using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools;

namespace Fog.Project.HE7Flooding2D.AutomaticAssignment
{
    /// <summary>
    /// Options of an automatic assignment: only the selected features, and whether existing
    /// assignments are overwritten. The selection option is offered only when a selection exists.
    /// </summary>
    public class AutomaticInletToManholeAssignerForm : Fog2DToolDialog
    {
        private readonly CheckBox chkApplyOnSelectedOnly;
        private readonly CheckBox chkOverwriteExisting;

        public AutomaticInletToManholeAssignerForm(bool selectionExists, FogHelpCodes helpCode)
        {
            Text = "Automatic assignment";
            DialogHelpCode = helpCode;

            chkApplyOnSelectedOnly = new CheckBox { Text = "Selected features only", AutoSize = true, Enabled = selectionExists, Checked = selectionExists };
            chkOverwriteExisting = new CheckBox { Text = "Overwrite existing assignments", AutoSize = true };
            AddRow(chkApplyOnSelectedOnly);
            AddRow(chkOverwriteExisting);
        }

        public bool ApplyOnSelectedOnly
        {
            get { return chkApplyOnSelectedOnly.Enabled && chkApplyOnSelectedOnly.Checked; }
        }

        public bool OverwriteExisting
        {
            get { return chkOverwriteExisting.Checked; }
        }
    }
}
