/*
 * Collects the user's choices for splitting site areas along catchment boundaries into a
 * He7SiteAreaDividerByElementParameters object that the caller reads from Parameters after the
 * dialog closes. The constructor fixes the dividing element to the structure's catchment element.
 * OnLoad sets the defaults. Pressing OK leads to OnClosing, which copies the control values into
 * Parameters and validates them. A validation failure keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    ///     Dialog allowing the user to specify the characteristics of the site area
    ///     divider operation for each catchment.
    /// </summary>
    internal class He7DivideSiteAreasByCatchmentDialog : StandardApplicationDialog
    {
        #region "Constructor"

        /// <summary>
        ///     Initializes a new instance of the <see cref="He7DivideSiteAreasByCatchmentDialog" /> class.
        /// </summary>
        public He7DivideSiteAreasByCatchmentDialog(IFogStructure structure)
        {
            m_structure = structure;
            InitializeComponent();
            Parameters = new He7SiteAreaDividerByElementParameters();
            // The division element is set only here. UpdateParameters never changes it, so it
            // stays the catchment element whatever the user picks.
            Parameters.DivisionElement = m_structure["Catchment"];
            DialogHelpCode = FogHelpCodes.HeDevideSiteAreasAtCatchmentBoundaries;
        }

        #endregion

        #region "Locals"

        /// <summary>
        /// Elements are looked up in this structure by key, both when the dialog loads and when OK
        /// is confirmed.
        /// </summary>
        private readonly IFogStructure m_structure;

        private System.ComponentModel.IContainer components;
        private Label lblIntro;
        private CheckBox chkBuildings;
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
        private CheckBox chkSelectedCatchmentsOnly;

        #endregion

        #region "Public Methods"

        /// <summary>
        ///     Gets the <see cref="He7SiteAreaDividerByElementParameters" /> configured by the user.
        /// </summary>
        public He7SiteAreaDividerByElementParameters Parameters { get; private set; }

        #endregion

        #region "Protected Methods"

        /// <summary>Overridden to update the available options for configuration after the dialog has finished loading.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            chkSelectedCatchmentsOnly.Enabled = m_structure["Catchment"].IsExistSelection;
            // The checkbox is enabled only when catchments are selected, and its checked state
            // copies that. With a selection the option starts ticked; without one it is unticked
            // and cannot be changed.
            chkSelectedCatchmentsOnly.Checked = chkSelectedCatchmentsOnly.Enabled;
            // InitializeComponent leaves the value null, so the default of 1.0 is set here.
            nmMinimalArea.Value = 1.0;
        }

        
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    UpdateParameters();
                    Parameters.Validate();
                }
                catch (FogValidationException ex)
                {
                    // Cancelling the close keeps the dialog open so the user can correct the input
                    // shown in the warning.
                    e.Cancel = true;
                    CommonUtils.ShowWarningMessage(this, ex.Message);
                }
                catch (Exception ex)
                {
                    // For any other exception e.Cancel stays false, so the dialog still closes
                    // with result OK.
                    CommonUtils.ShowUnknownErrorMessage(this, ex);
                }
            }

            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region "Private Methods"

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>Updates the state of <see cref="Parameters" /> to the values input by the user.</summary>
        private void UpdateParameters()
        {
            // An empty field (null value) falls back to 1.0, the same default that OnLoad sets.
            Parameters.MinimalArea = nmMinimalArea.Value != null ? (double)nmMinimalArea.Value : 1.0;
            Parameters.UseCurrentMapExtent = chkApplyForVisibleExtent.Checked;
            Parameters.UseSelectedDevisionAreasOnly = chkSelectedCatchmentsOnly.Checked;

            // Clearing first keeps a second OK attempt after a failed validation from adding the
            // same elements twice.
            Parameters.SiteAreaElements.Clear();

            if (chkBuildings.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Building"]);
            }

            if (chkStreets.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Road"]);
            }

            if (chkGreenAreas.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Green"]);
            }

            // The natural areas box adds the element stored under the key Water.
            if (chkNaturalAreas.Checked)
            {
                Parameters.SiteAreaElements.Add(m_structure["Water"]);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Close raises OnClosing, where the OK result triggers the update and validation of
            // Parameters.
            Close();
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // With the Cancel result, OnClosing skips its update, so Parameters keeps the values
            // it had before.
            Close();
        }

        /// <summary>
        /// Builds the controls from resources. The minimal area field allows values from -1e6 to
        /// 1e6 and starts empty.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(He7DivideSiteAreasByCatchmentDialog));
            lblIntro = new Label();
            chkBuildings = new CheckBox();
            chkStreets = new CheckBox();
            chkNaturalAreas = new CheckBox();
            chkGreenAreas = new CheckBox();
            grbOptional = new GroupBox();
            chkApplyForVisibleExtent = new CheckBox();
            chkSelectedCatchmentsOnly = new CheckBox();
            lblSqMeters = new Label();
            nmMinimalArea = new FogNumericControl(components);
            lblMinimalArea = new Label();
            btnOk = new Button();
            bttCancel = new Button();
            btnHelp = new Button();
            grbOptional.SuspendLayout();
            SuspendLayout();

            // lblIntro
            resources.ApplyResources(lblIntro, "lblIntro");
            lblIntro.Name = "lblIntro";

            // chkBuildings
            resources.ApplyResources(chkBuildings, "chkBuildings");
            chkBuildings.Name = "chkBuildings";
            chkBuildings.UseVisualStyleBackColor = true;

            // chkStreets
            resources.ApplyResources(chkStreets, "chkStreets");
            chkStreets.Name = "chkStreets";
            chkStreets.UseVisualStyleBackColor = true;

            // chkNaturalAreas
            resources.ApplyResources(chkNaturalAreas, "chkNaturalAreas");
            chkNaturalAreas.Name = "chkNaturalAreas";
            chkNaturalAreas.UseVisualStyleBackColor = true;

            // chkGreenAreas
            resources.ApplyResources(chkGreenAreas, "chkGreenAreas");
            chkGreenAreas.Name = "chkGreenAreas";
            chkGreenAreas.UseVisualStyleBackColor = true;

            // grbOptional
            resources.ApplyResources(grbOptional, "grbOptional");
            grbOptional.Controls.Add(chkApplyForVisibleExtent);
            grbOptional.Controls.Add(chkSelectedCatchmentsOnly);
            grbOptional.Controls.Add(lblSqMeters);
            grbOptional.Controls.Add(nmMinimalArea);
            grbOptional.Controls.Add(lblMinimalArea);
            grbOptional.Name = "grbOptional";
            grbOptional.TabStop = false;

            // chkApplyForVisibleExtent
            resources.ApplyResources(chkApplyForVisibleExtent, "chkApplyForVisibleExtent");
            chkApplyForVisibleExtent.Name = "chkApplyForVisibleExtent";
            chkApplyForVisibleExtent.UseVisualStyleBackColor = true;

            // chkSelectedCatchmentsOnly
            resources.ApplyResources(chkSelectedCatchmentsOnly, "chkSelectedCatchmentsOnly");
            chkSelectedCatchmentsOnly.Name = "chkSelectedCatchmentsOnly";
            chkSelectedCatchmentsOnly.UseVisualStyleBackColor = true;

            // lblSqMeters
            resources.ApplyResources(lblSqMeters, "lblSqMeters");
            lblSqMeters.Name = "lblSqMeters";

            // nmMinimalArea
            resources.ApplyResources(nmMinimalArea, "nmMinimalArea");
            nmMinimalArea.Max = 1e+06;
            nmMinimalArea.Min = -1e+06;
            nmMinimalArea.Name = "nmMinimalArea";
            nmMinimalArea.Precision = -1;
            nmMinimalArea.Value = null;

            // lblMinimalArea
            resources.ApplyResources(lblMinimalArea, "lblMinimalArea");
            lblMinimalArea.Name = "lblMinimalArea";

            // btnOk
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;

            // bttCancel
            resources.ApplyResources(bttCancel, "bttCancel");
            bttCancel.CausesValidation = false;
            bttCancel.DialogResult = DialogResult.Cancel;
            bttCancel.Name = "bttCancel";
            bttCancel.UseVisualStyleBackColor = true;
            bttCancel.Click += bttCancel_Click;

            // btnHelp
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;

            // He7DivideSiteAreasByCatchmentDialog
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnOk);
            Controls.Add(bttCancel);
            Controls.Add(btnHelp);
            Controls.Add(grbOptional);
            Controls.Add(chkGreenAreas);
            Controls.Add(chkNaturalAreas);
            Controls.Add(chkStreets);
            Controls.Add(chkBuildings);
            Controls.Add(lblIntro);
            Name = "He7DivideSiteAreasByCatchmentDialog";
            grbOptional.ResumeLayout(false);
            grbOptional.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
