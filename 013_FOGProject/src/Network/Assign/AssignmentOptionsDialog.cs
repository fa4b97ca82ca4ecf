/*
 * Builds a dialog for one AssignmentDialogType and turns its control states into an
 * IAssignmentOptions value. The constructor places the three option group boxes at one spot, hides
 * each one the type does not use and shrinks the form by that box's height. The AssignmentOptions
 * getter takes the mode from the radio buttons and reads only the group that matches the stored
 * type. It leaves the other fields false or NaN. OK and Cancel only set DialogResult.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    public class AssignmentOptionsDialog : StandardApplicationDialog
    {
        /// <summary>
        /// The AssignmentOptions getter reads this again to pick which controls feed the result.
        /// </summary>
        private readonly AssignmentDialogType m_type;

        public AssignmentOptionsDialog(AssignmentDialogType type)
        {
            InitializeComponent();
            m_type = type;
            // All groups share the manhole group's position, so whichever one stays visible sits
            // in the same slot.
            gbPipeOptions.Location = gbManholeOptions.Location;
            gbManholeDistance.Location = gbManholeOptions.Location;
            // Each hidden group takes its height plus 6 off the form. For ManholeDistanceTo with
            // manhole and pipe groups 70 and 40 tall, the form loses 76 + 46 = 122. A type that
            // matches none of the three hides all groups.
            if (type != AssignmentDialogType.ManholeInvertToPipeInvert)
            {
                gbManholeOptions.Visible = false;
                Height -= (gbManholeOptions.Height + 6);
            }

            if (type != AssignmentDialogType.PipeInvertToManholeInvert)
            {
                gbPipeOptions.Visible = false;
                Height -= (gbPipeOptions.Height + 6);
            }

            if (type != AssignmentDialogType.ManholeDistanceTo)
            {
                gbManholeDistance.Visible = false;
                Height -= (gbManholeDistance.Height + 6);
            }
        }


        /// <summary>
        /// Gets the AssignmentOptions chosen in the dialog.
        /// </summary>
        /// <value>
        /// The assignment options.
        /// </value>
        public IAssignmentOptions AssignmentOptions
        {
            get
            {
                // None remains only if no radio button is checked. rbUpdateAllValues
                // starts checked.
                var assignmentMode = AssignmentMode.None;
                if (rbUpdateNotMeasuredValues.Checked)
                {
                    assignmentMode = AssignmentMode.UpdateNotMeasuredValues;
                }
                else if (rbAssignOnlyMissing.Checked)
                {
                    assignmentMode = AssignmentMode.AssignOnlyToMissingValues;
                }
                else if (rbUpdateAllValues.Checked)
                {
                    assignmentMode = AssignmentMode.UpdateAllValues;
                }
                
                var applyOnlyOnManholesWithoutStructure = false;
                var applyOnlyWhereManholeInvertHigher = false;
                var height = double.NaN;
                if (m_type == AssignmentDialogType.ManholeInvertToPipeInvert)
                {
                    applyOnlyOnManholesWithoutStructure = chkApplyOnlyOnManholesWithoutStructure.Checked;
                    // Masking with !rbAssignOnlyMissing.Checked gives false in only-missing mode.
                    // The checkbox starts checked and keeps that state while it is disabled.
                    applyOnlyWhereManholeInvertHigher = chkApplyOnlyWhereManholeInvertHigher.Checked && !rbAssignOnlyMissing.Checked;
                }
                else if (m_type == AssignmentDialogType.PipeInvertToManholeInvert)
                {
                    // For this type the pipe checkbox fills the same manhole-invert-higher field.
                    applyOnlyWhereManholeInvertHigher = chkApplyOnlyWherePipeInvertIsLower.Checked && !rbAssignOnlyMissing.Checked;
                }
                else if (m_type == AssignmentDialogType.ManholeDistanceTo)
                {
                    // Only distance dialogs set Distance, and all other types return NaN.
                    height = numHeight.DoubleValue;
                }

                return new AssignmentOptions
                {
                    AssignmentMode = assignmentMode,
                    ApplyOnlyOnManholesWithoutStructure = applyOnlyOnManholesWithoutStructure,
                    ApplyOnlyWhereManholeInvertHigherThanPipeInvert = applyOnlyWhereManholeInvertHigher,
                    Distance = height
                };
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This runs on both checking and unchecking, so choosing another mode enables the two
        /// invert checkboxes again.
        /// </summary>
        private void rbAssignOnlyMissing_CheckedChanged(object sender, EventArgs e)
        {
            chkApplyOnlyWhereManholeInvertHigher.Enabled = 
                chkApplyOnlyWherePipeInvertIsLower.Enabled = 
                !rbAssignOnlyMissing.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the controls with layout and text from the form's resources. By default
        /// rbUpdateAllValues is checked and all three checkboxes are checked. numHeight is bounded
        /// to ±1,000,000 and starts with no value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignmentOptionsDialog));
            this.rbAssignOnlyMissing = new System.Windows.Forms.RadioButton();
            this.rbUpdateNotMeasuredValues = new System.Windows.Forms.RadioButton();
            this.rbUpdateAllValues = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbManholeDistance = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numHeight = new FOG.Common.FogNumericControl(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbPipeOptions = new System.Windows.Forms.GroupBox();
            this.chkApplyOnlyWherePipeInvertIsLower = new System.Windows.Forms.CheckBox();
            this.gbManholeOptions = new System.Windows.Forms.GroupBox();
            this.chkApplyOnlyWhereManholeInvertHigher = new System.Windows.Forms.CheckBox();
            this.chkApplyOnlyOnManholesWithoutStructure = new System.Windows.Forms.CheckBox();
            this.gbValueType = new System.Windows.Forms.GroupBox();
            this.gbManholeDistance.SuspendLayout();
            this.gbPipeOptions.SuspendLayout();
            this.gbManholeOptions.SuspendLayout();
            this.gbValueType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbManholeDistance
            // 
            resources.ApplyResources(this.gbManholeDistance, "gbManholeDistance");
            this.gbManholeDistance.Controls.Add(this.label2);
            this.gbManholeDistance.Controls.Add(this.label1);
            this.gbManholeDistance.Controls.Add(this.numHeight);
            this.gbManholeDistance.Name = "gbManholeDistance";
            this.gbManholeDistance.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numHeight
            // 
            resources.ApplyResources(this.numHeight, "numHeight");
            this.numHeight.Max = ((object)(1000000.0));
            this.numHeight.Min = ((object)(-1000000.0));
            this.numHeight.Name = "numHeight";
            this.numHeight.Precision = -1;
            this.numHeight.Value = null;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbPipeOptions
            // 
            resources.ApplyResources(this.gbPipeOptions, "gbPipeOptions");
            this.gbPipeOptions.Controls.Add(this.chkApplyOnlyWherePipeInvertIsLower);
            this.gbPipeOptions.Name = "gbPipeOptions";
            this.gbPipeOptions.TabStop = false;
            // 
            // chkApplyOnlyWherePipeInvertIsLower
            // 
            resources.ApplyResources(this.chkApplyOnlyWherePipeInvertIsLower, "chkApplyOnlyWherePipeInvertIsLower");
            this.chkApplyOnlyWherePipeInvertIsLower.Checked = true;
            this.chkApplyOnlyWherePipeInvertIsLower.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyOnlyWherePipeInvertIsLower.Name = "chkApplyOnlyWherePipeInvertIsLower";
            this.chkApplyOnlyWherePipeInvertIsLower.UseVisualStyleBackColor = true;
            // 
            // gbManholeOptions
            // 
            resources.ApplyResources(this.gbManholeOptions, "gbManholeOptions");
            this.gbManholeOptions.Controls.Add(this.chkApplyOnlyWhereManholeInvertHigher);
            this.gbManholeOptions.Controls.Add(this.chkApplyOnlyOnManholesWithoutStructure);
            this.gbManholeOptions.Name = "gbManholeOptions";
            this.gbManholeOptions.TabStop = false;
            // 
            // chkApplyOnlyWhereManholeInvertHigher
            // 
            resources.ApplyResources(this.chkApplyOnlyWhereManholeInvertHigher, "chkApplyOnlyWhereManholeInvertHigher");
            this.chkApplyOnlyWhereManholeInvertHigher.Checked = true;
            this.chkApplyOnlyWhereManholeInvertHigher.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyOnlyWhereManholeInvertHigher.Name = "chkApplyOnlyWhereManholeInvertHigher";
            this.chkApplyOnlyWhereManholeInvertHigher.UseVisualStyleBackColor = true;
            // 
            // chkApplyOnlyOnManholesWithoutStructure
            // 
            resources.ApplyResources(this.chkApplyOnlyOnManholesWithoutStructure, "chkApplyOnlyOnManholesWithoutStructure");
            this.chkApplyOnlyOnManholesWithoutStructure.Checked = true;
            this.chkApplyOnlyOnManholesWithoutStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyOnlyOnManholesWithoutStructure.Name = "chkApplyOnlyOnManholesWithoutStructure";
            this.chkApplyOnlyOnManholesWithoutStructure.UseVisualStyleBackColor = true;
            // 
            // gbValueType
            // 
            resources.ApplyResources(this.gbValueType, "gbValueType");
            this.gbValueType.Controls.Add(this.rbAssignOnlyMissing);
            this.gbValueType.Controls.Add(this.rbUpdateNotMeasuredValues);
            this.gbValueType.Controls.Add(this.rbUpdateAllValues);
            this.gbValueType.Name = "gbValueType";
            this.gbValueType.TabStop = false;
            // 
            // rbAssignOnlyMissing
            // 
            resources.ApplyResources(this.rbAssignOnlyMissing, "rbAssignOnlyMissing");
            this.rbAssignOnlyMissing.Name = "rbAssignOnlyMissing";
            this.rbAssignOnlyMissing.UseVisualStyleBackColor = true;
            this.rbAssignOnlyMissing.CheckedChanged += new System.EventHandler(this.rbAssignOnlyMissing_CheckedChanged);
            // 
            // rbUpdateNotMeasuredValues
            // 
            resources.ApplyResources(this.rbUpdateNotMeasuredValues, "rbUpdateNotMeasuredValues");
            this.rbUpdateNotMeasuredValues.Name = "rbUpdateNotMeasuredValues";
            this.rbUpdateNotMeasuredValues.TabStop = true;
            this.rbUpdateNotMeasuredValues.UseVisualStyleBackColor = true;
            // 
            // rbUpdateAllValues
            // 
            resources.ApplyResources(this.rbUpdateAllValues, "rbUpdateAllValues");
            this.rbUpdateAllValues.Checked = true;
            this.rbUpdateAllValues.Name = "rbUpdateAllValues";
            this.rbUpdateAllValues.TabStop = true;
            this.rbUpdateAllValues.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AssignmentOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbManholeDistance);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbPipeOptions);
            this.Controls.Add(this.gbManholeOptions);
            this.Controls.Add(this.gbValueType);
            this.Controls.Add(this.btnOk);
            this.Name = "AssignmentOptionsDialog";
            this.gbManholeDistance.ResumeLayout(false);
            this.gbManholeDistance.PerformLayout();
            this.gbPipeOptions.ResumeLayout(false);
            this.gbPipeOptions.PerformLayout();
            this.gbManholeOptions.ResumeLayout(false);
            this.gbManholeOptions.PerformLayout();
            this.gbValueType.ResumeLayout(false);
            this.gbValueType.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbAssignOnlyMissing;
        private System.Windows.Forms.RadioButton rbUpdateNotMeasuredValues;
        private System.Windows.Forms.RadioButton rbUpdateAllValues;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox gbValueType;
        private System.Windows.Forms.GroupBox gbManholeOptions;
        private System.Windows.Forms.CheckBox chkApplyOnlyWhereManholeInvertHigher;
        private System.Windows.Forms.CheckBox chkApplyOnlyOnManholesWithoutStructure;
        private System.Windows.Forms.GroupBox gbPipeOptions;
        private System.Windows.Forms.CheckBox chkApplyOnlyWherePipeInvertIsLower;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbManholeDistance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private FogNumericControl numHeight;

    }
}
