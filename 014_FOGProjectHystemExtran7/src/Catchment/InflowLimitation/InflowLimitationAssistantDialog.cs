/*
 * Collects inflow limitation settings: either an absolute maximum runoff, or an area-specific
 * maximum runoff yield with a sealing degree method and an optional constant sealing degree. The
 * radio choices enable the matching panel and decide whether the constant field is editable. OK
 * runs ValidateValues and closes with DialogResult.OK only when every check passes. Callers should
 * therefore read the public properties, which read the controls at call time, only after an OK
 * result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using nl = FOG.Common;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    using Fog = FOG.Project.HystemExtran7.Properties.Resources;

    /// <summary>
    /// Dialog for InflowLimitationAssistant
    /// </summary>
    public partial class InflowLimitationAssistantDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Constructs InflowLimitationAssistantDialog
        /// </summary>
        public InflowLimitationAssistantDialog()
        {
            InitializeComponent();
            DialogHelpCode = FogHelpCodes.AssistantInflowLimitation;

            // The designer checks the area-specific option at start, so running this after
            // InitializeComponent leaves the absolute panel disabled until rbAbsolute is chosen.
            UpdateEnabledState();
        }

        private void rbAbsolute_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbAbsolute raises this handler, but it shares a group with the area-specific
            // button, so selecting either one changes rbAbsolute and reaches here.
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            // The two panels are always in opposite states, so inputs of the unselected mode
            // cannot be edited.
            pnlAreaSpecific.Enabled = !rbAbsolute.Checked;
            pnlAbsolute.Enabled = rbAbsolute.Checked;
        }

        /// <summary>
        /// Indicates whether the calculation is absolute or area-specific
        /// </summary>
        public bool IsAbsolute
        {
            get { return rbAbsolute.Checked; }
        }

        /// <summary>
        /// Max runoff for absolute calculation
        /// </summary>
        public double MaxRunoff
        {
            get { return numMaximumRunoff.DoubleValue; }
        }

        /// <summary>
        /// Method to be used for the sealing degree calculation for area-specific calculation
        /// </summary>
        public ESealingDegreeMethod SealingDegreeMethod
        {
            get
            {
                if (rbIndividualSealingDegree.Checked)
                {
                    return ESealingDegreeMethod.Individual;
                }
                if (rbConstantSealingDegree.Checked)
                {
                    return ESealingDegreeMethod.Constant;
                }
                // Fallback when neither of the other two buttons is checked, which is the
                // rbEntireCatchment selection.
                return ESealingDegreeMethod.EntireCatchment;
            }
        }

        /// <summary>
        /// Constant sealing degree for area-specific calculation
        /// </summary>
        public double ConstantSealingDegree
        {
            get { return numConstantSealingDegree.DoubleValue; }
        }

        /// <summary>
        /// Max runoff yield for area-specific calculation
        /// </summary>
        public double MaxRunoffYield
        {
            get { return numMaxRunoffYield.DoubleValue; }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On invalid input DialogResult stays unset, so the dialog remains open for
            // correction.
            if (ValidateValues())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void rbConstantSealingDegree_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts this field read-only; it becomes editable only while the
            // Constant method is selected.
            numConstantSealingDegree.Editable = rbConstantSealingDegree.Checked;
        }

        private bool ValidateValues()
        {
            List<string> errors = new List<string>();

            if (IsAbsolute)
            {
                if (MaxRunoff <= 0)
                {
                    errors.Add(string.Format(Fog.MUST_BE_POSITIVE_VALUE_TEMPATE, lblMaxRunoff.Text));
                }
            }
            else
            {
                if (MaxRunoffYield <= 0)
                {
                    errors.Add(string.Format(Fog.MUST_BE_POSITIVE_VALUE_TEMPATE, lblRunoffYield.Text));
                }

                // The constant degree must lie in (0, 100]: 0 fails the positive check, 150 fails
                // the exceed check, and 100 passes. For other methods the value is ignored.
                if (SealingDegreeMethod == ESealingDegreeMethod.Constant)
                {
                    if (ConstantSealingDegree <= 0)
                    {
                        errors.Add(string.Format(Fog.MUST_BE_POSITIVE_VALUE_TEMPATE, rbConstantSealingDegree.Text));
                    }
                    if (ConstantSealingDegree > 100)
                    {
                        errors.Add(string.Format(Fog.MUST_NOT_EXCEED_HUNDRET_TEMPLATE, rbConstantSealingDegree.Text));
                    }
                }
            }
            if (errors.Count > 0)
            {
                string msg = "";
                // Messages are joined with line breaks and none after the last, so two errors give
                // "A", newline, "B".
                for (int i = 0; i < errors.Count; i++)
                {
                    msg += errors[i];
                    if (i < (errors.Count - 1))
                        msg += Environment.NewLine;
                }
                CommonUtils.ShowErrorMessage(this, msg);
            }

            // In absolute mode only MaxRunoff was checked, so area-specific values never block OK
            // there.
            return errors.Count == 0;
        }

    }
}
