/*
 * Dialog that collects options for a clip operation and exposes them as read-only properties for
 * the caller to read after the dialog closes with OK. The OK and Cancel buttons only set
 * DialogResult, and each property reads the current control states when it is accessed. The
 * clip-layer radio choice decides whether the special resolution zones layer can be picked. The
 * distance checkbox enables the distance input, and Distance returns zero while it is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    partial class ClipToModelBoundaryForm : FOG.Common.StandardApplicationDialog
    {
        public ClipToModelBoundaryForm()
        {
            InitializeComponent();
            this.DialogHelpCode = Interfaces.FogHelpCodes.ClipToModelBoundary;
            // The designer leaves Value null, so this sets the starting distance to 10.
            numDistance.Value = 10D;
            // The designer checks chkDistance before attaching its handler, so the enabled state
            // is synced here by hand.
            numDistance.Enabled = chkDistance.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Builds a new list on each read, in a fixed order, and returns an empty list when no
        /// layer box is checked.
        /// </summary>
        public List<string> ElementNames
        {
            get
            {
                List<string> layerNames = new List<string>();

                if (chkBuildings.Checked)
                {
                    layerNames.Add("Buildings");
                }
                if (chkBreaklines.Checked)
                {
                    layerNames.Add("Breaklines");
                }
                if (chkInlets.Checked)
                {
                    layerNames.Add("Inlets");
                }
                if (chkGroundclassAreas.Checked)
                {
                    layerNames.Add("GroundtypeAreas");
                }
                if (chkMeasures.Checked)
                {
                    layerNames.Add("Measures");
                }
                // Disabling the checkbox does not clear it, so the radio is tested too; this keeps
                // the zones layer out when it is itself the clip layer.
                if (chkSpecialResolutionZones.Checked && !rbtSpecialResolutionZone.Checked)
                {
                    layerNames.Add("SpecialResolutionZones");
                }

                return layerNames;
            }
        }

        public double Distance
        {
            get
            {
                // While the checkbox is unchecked, the entered value is ignored and 0.0 is
                // returned.
                if (!chkDistance.Checked)
                {
                    return 0.0;
                }
                return numDistance.DoubleValue;
            }
        }

        public bool Explode
        {
            get
            {
                return chkExplode.Checked;
            }
        }

		public bool UseSpecialResolutionZoneAsClipFeatures
		{
			get
			{
                return rbtSpecialResolutionZone.Checked;
			}
		}

        private void chkDistance_CheckedChanged(object sender, EventArgs e)
        {
            numDistance.Enabled = chkDistance.Checked;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #region Event Handler

        private void rbtModelBoundary_CheckedChanged(object sender, EventArgs e)
        {
            chkSpecialResolutionZones.Enabled = rbtModelBoundary.Checked;
        }
        #endregion
    }
}
