/*
 * Exposes the panel's auto-assign flag and distance as properties, and enables the distance field
 * and its label only while the checkbox is checked; the constructor applies this once, then the
 * checkbox's change handler reapplies it.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project
{
    internal partial class FOGBaseProjectSettingsControl : UserControl
    {
        public FOGBaseProjectSettingsControl()
        {
            InitializeComponent();
            // The checkbox starts unchecked without raising CheckedChanged, so this call is what
            // first disables the distance controls.
            UpdateControlsEnabledState();
        }

        public bool AutoAssign
        {
            get => chbAutoAssignAfterCreating.Checked;
            set => chbAutoAssignAfterCreating.Checked = value;
        }

        public double AutoAssignDistance
        {
            get => nmAutoAssignDistance.DoubleValue;
            set => nmAutoAssignDistance.Value = value;
        }

        private void chbAutoAssignAfterCreating_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsEnabledState();
        }

        private void UpdateControlsEnabledState()
        {
            lblAutoAssignDistance.Enabled = nmAutoAssignDistance.Enabled = chbAutoAssignAfterCreating.Checked;
        }
    }
}
