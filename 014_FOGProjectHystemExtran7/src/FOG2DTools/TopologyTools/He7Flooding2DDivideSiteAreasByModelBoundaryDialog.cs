/*
 * Collects the options for dividing site areas by model boundaries and exposes them through
 * Parameters, which callers read after the dialog returns. The constructor creates the parameters
 * with the structure's "Boundaries" element as the divider. OnLoad enables the selected-only
 * option according to the catchment selection. When the dialog closes with OK, OnClosing copies
 * the control states into Parameters and validates them, and a validation failure keeps the dialog
 * open.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    internal class He7Flooding2DDivideSiteAreasByModelBoundaryDialog : StandardApplicationDialog
    {
        private readonly IFogStructure m_structure = null;

        public He7Flooding2DDivideSiteAreasByModelBoundaryDialog(IFogStructure structure)
        {
            m_structure = structure;

            InitializeComponent();

            Parameters = new He7SiteAreaDividerByElementParameters() { DivisionElement = m_structure["Boundaries"] };

            DialogHelpCode = FogHelpCodes.DevideSiteAreasAt2DModelBoundary;

            // This replaces the designer's lower bound of -1000000, so it has to follow
            // InitializeComponent, which sets that bound.
            nmMinimalArea.Min = 1.0;
        }

        public He7SiteAreaDividerByElementParameters Parameters { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Take care about catchment selection
            chkSelectedBoundariesOnly.Enabled = m_structure["Catchment"].IsExistSelection;
            // The option starts checked whenever a catchment selection exists. It stays disabled
            // and unchecked when there is no selection.
            chkSelectedBoundariesOnly.Checked = chkSelectedBoundariesOnly.Enabled;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    UpdateParameters();
                    // Validate parameters
                    Parameters.Validate();
                }
                catch (FogValidationException fve)
                {
                    // Cancelling the close keeps the user's entries on screen for correction.
                    // Parameters already holds the updated, unvalidated values at this point.
                    e.Cancel = true;
                    CommonUtils.ShowWarningMessage(this, fve.Message);
                }
                catch (Exception ex)
                {
                    // The close is not cancelled here, so the dialog still closes with
                    // DialogResult.OK after the error message.
                    CommonUtils.ShowUnknownErrorMessage(this, ex);
                }
            }

            base.OnClosing(e);
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            ShowHelp();
        }

        private void UpdateParameters()
        {
            // An empty control yields 0, which Validate then sees as the minimal area.
            Parameters.MinimalArea = (nmMinimalArea.Value != null) ? (double)nmMinimalArea.Value : 0;
            Parameters.UseCurrentMapExtent = this.chkApplyForVisibleExtent.Checked;
            Parameters.UseSelectedDevisionAreasOnly = this.chkSelectedBoundariesOnly.Checked;

            // Clearing first means that repeated OK attempts after a failed validation rebuild the
            // list rather than appending duplicates. Each checked box adds exactly one structure
            // element.
            Parameters.SiteAreaElements.Clear();
            if (chkBuildings.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Building"]);
            }
            if (this.chkStreets.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Road"]);
            }
            if (this.chkGreenAreas.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Green"]);
            }
            // The natural-areas option maps to the structure's "Water" element.
            if (this.chkNaturalAreas.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Water"]);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Close raises OnClosing, which reads DialogResult to decide whether to gather and
            // validate the parameters.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // With Cancel set, OnClosing skips the parameter update, so Parameters keeps its
            // earlier values.
            Close();
        }

        #region Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Label lblIntro;
        private CheckBox chkStreets;
        private CheckBox chkNaturalAreas;
        private CheckBox chkGreenAreas;
        private GroupBox grbOptional;
        protected Button btnOk;
        protected Button bttCancel;
        protected Button btnHelp;
        private Label lblSqMeters;
        private FogNumericControl nmMinimalArea;
        private Label lblMinimalArea;
        private CheckBox chkApplyForVisibleExtent;
        private CheckBox chkSelectedBoundariesOnly;
        private CheckBox chkBuildings;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7Flooding2DDivideSiteAreasByModelBoundaryDialog));
            this.lblIntro = new System.Windows.Forms.Label();
            this.chkStreets = new System.Windows.Forms.CheckBox();
            this.chkNaturalAreas = new System.Windows.Forms.CheckBox();
            this.chkGreenAreas = new System.Windows.Forms.CheckBox();
            this.grbOptional = new System.Windows.Forms.GroupBox();
            this.chkApplyForVisibleExtent = new System.Windows.Forms.CheckBox();
            this.chkSelectedBoundariesOnly = new System.Windows.Forms.CheckBox();
            this.lblSqMeters = new System.Windows.Forms.Label();
            this.nmMinimalArea = new FOG.Common.FogNumericControl(this.components);
            this.lblMinimalArea = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkBuildings = new System.Windows.Forms.CheckBox();
            this.grbOptional.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblIntro
            // 
            resources.ApplyResources(this.lblIntro, "lblIntro");
            this.lblIntro.Name = "lblIntro";
            // 
            // chkStreets
            // 
            resources.ApplyResources(this.chkStreets, "chkStreets");
            this.chkStreets.Name = "chkStreets";
            this.chkStreets.UseVisualStyleBackColor = true;
            // 
            // chkNaturalAreas
            // 
            resources.ApplyResources(this.chkNaturalAreas, "chkNaturalAreas");
            this.chkNaturalAreas.Name = "chkNaturalAreas";
            this.chkNaturalAreas.UseVisualStyleBackColor = true;
            // 
            // chkGreenAreas
            // 
            resources.ApplyResources(this.chkGreenAreas, "chkGreenAreas");
            this.chkGreenAreas.Name = "chkGreenAreas";
            this.chkGreenAreas.UseVisualStyleBackColor = true;
            // 
            // grbOptional
            // 
            resources.ApplyResources(this.grbOptional, "grbOptional");
            this.grbOptional.Controls.Add(this.chkApplyForVisibleExtent);
            this.grbOptional.Controls.Add(this.chkSelectedBoundariesOnly);
            this.grbOptional.Controls.Add(this.lblSqMeters);
            this.grbOptional.Controls.Add(this.nmMinimalArea);
            this.grbOptional.Controls.Add(this.lblMinimalArea);
            this.grbOptional.Name = "grbOptional";
            this.grbOptional.TabStop = false;
            // 
            // chkApplyForVisibleExtent
            // 
            resources.ApplyResources(this.chkApplyForVisibleExtent, "chkApplyForVisibleExtent");
            this.chkApplyForVisibleExtent.Name = "chkApplyForVisibleExtent";
            this.chkApplyForVisibleExtent.UseVisualStyleBackColor = true;
            // 
            // chkSelectedBoundariesOnly
            // 
            resources.ApplyResources(this.chkSelectedBoundariesOnly, "chkSelectedBoundariesOnly");
            this.chkSelectedBoundariesOnly.Name = "chkSelectedBoundariesOnly";
            this.chkSelectedBoundariesOnly.UseVisualStyleBackColor = true;
            // 
            // lblSqMeters
            // 
            resources.ApplyResources(this.lblSqMeters, "lblSqMeters");
            this.lblSqMeters.Name = "lblSqMeters";
            // 
            // nmMinimalArea
            // 
            resources.ApplyResources(this.nmMinimalArea, "nmMinimalArea");
            this.nmMinimalArea.Max = 1000000D;
            this.nmMinimalArea.Min = -1000000D;
            this.nmMinimalArea.Name = "nmMinimalArea";
            this.nmMinimalArea.Precision = -1;
            this.nmMinimalArea.Value = 1D;
            // 
            // lblMinimalArea
            // 
            resources.ApplyResources(this.lblMinimalArea, "lblMinimalArea");
            this.lblMinimalArea.Name = "lblMinimalArea";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.CausesValidation = false;
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            this.bttCancel.Click += new System.EventHandler(this.bttCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkBuildings
            // 
            resources.ApplyResources(this.chkBuildings, "chkBuildings");
            this.chkBuildings.Name = "chkBuildings";
            this.chkBuildings.UseVisualStyleBackColor = true;
            // 
            // He7Flooding2DDivideSiteAreasByModelBoundaryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkBuildings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grbOptional);
            this.Controls.Add(this.chkGreenAreas);
            this.Controls.Add(this.chkNaturalAreas);
            this.Controls.Add(this.chkStreets);
            this.Controls.Add(this.lblIntro);
            this.Name = "He7Flooding2DDivideSiteAreasByModelBoundaryDialog";
            this.grbOptional.ResumeLayout(false);
            this.grbOptional.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Form Designer generated code
    }
}
