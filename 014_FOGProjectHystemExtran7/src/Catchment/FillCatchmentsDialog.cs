/*
 * Collects the options for filling catchments with generated areas and writes them into a
 * He7CatchmentsFillingParameters object that the caller supplies. The caller must assign
 * Parameters before the dialog is shown. OnLoad reads HasCatchmentSelection from it, fills the
 * area-type list and the runoff-parameter list from the project structure, and sets the starting
 * minimal area. Only the OK handler copies the control values back into Parameters. After Cancel,
 * the object still holds whatever the caller put in it.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal class FillCatchmentsDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Project structure from the caller, looked up by element name to get the area-type
        /// display names and the runoff parameter table.
        /// </summary>
        private readonly IFogStructure m_structure;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button bttCancel;
        protected System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblIntorduction;
        private System.Windows.Forms.CheckBox chkSelectedCatchmentsOnly;
        private System.Windows.Forms.CheckBox chkUseCurrentMapExtent;
        private System.Windows.Forms.ComboBox cmbAreaType;
        private System.Windows.Forms.Label lblAreaType;
        private System.Windows.Forms.Label lblRunoffParameter;
        private FOGTableFieldControl cmbRunoffParameter;
        private System.Windows.Forms.Label lblSqMeters;
        private FogNumericControl nmMinimalArea;
        private System.Windows.Forms.Label lblMinimalArea;
        private System.Windows.Forms.CheckBox chkDeleteOldGeneratedAreas;

        /// <summary>
        /// Shared with the caller in both directions: OnLoad reads HasCatchmentSelection from it,
        /// so it must be set before loading, and btnOk_Click writes the chosen options into it.
        /// </summary>
        public He7CatchmentsFillingParameters Parameters { get; set; }

        public FillCatchmentsDialog(IFogStructure structure)
        {
            m_structure = structure;
            InitializeComponent();

            DialogHelpCode = (FogHelpCodes)1413;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillComboboxes();
            // The checkbox is ticked and enabled only when a catchment selection exists. Otherwise
            // it stays unticked and locked, so OK writes UseSelectedCatchmentsOnly as false.
            chkSelectedCatchmentsOnly.Checked = chkSelectedCatchmentsOnly.Enabled = Parameters.HasCatchmentSelection;

            // Replaces the designer's null value, so the minimal area always starts at 1.0
            // whatever the caller passed in.
            nmMinimalArea.Value = 1.0;
        }

        private void FillComboboxes()
        {
            List<SiteAreaTypeItem> siteAreaTypes = new List<SiteAreaTypeItem>();

            // Each item's display name comes from the structure element named like its enum value;
            // the four items are Green, Building, Road and Water, in that order.
            siteAreaTypes.Add(
                new SiteAreaTypeItem
                    {
                        Type = He7CatchmentFillingAreaType.Green,
                        DisplayName =
                            m_structure["Green"].DisplayName,
                    });
            siteAreaTypes.Add(
                new SiteAreaTypeItem
                    {
                        Type = He7CatchmentFillingAreaType.Building,
                        DisplayName =
                            m_structure["Building"].DisplayName,
                    });
            siteAreaTypes.Add(
                new SiteAreaTypeItem
                    {
                        Type = He7CatchmentFillingAreaType.Road,
                        DisplayName =
                            m_structure["Road"].DisplayName,
                    });
            siteAreaTypes.Add(
                new SiteAreaTypeItem
                    {
                        Type = He7CatchmentFillingAreaType.Water,
                        DisplayName =
                            m_structure["Water"].DisplayName,
                    });

            // DisplayMember shows the structure's display name and ValueMember maps to the enum
            // Type, which btnOk_Click reads back from SelectedItem.
            cmbAreaType.DataSource = siteAreaTypes;
            cmbAreaType.DisplayMember = "DisplayName";
            cmbAreaType.ValueMember = "Type";

            IFogElement parameters = m_structure["RunoffParameters"];
            cmbRunoffParameter.Table = parameters.ESRITable;
            // The Name field serves as both the shown value and the ID, so SelectedID returns the
            // parameter's name. CanNullValue allows choosing no runoff parameter at all.
            int nameIndex = parameters.Fields.FindESRIIndex("Name");
            cmbRunoffParameter.ValueFieldIndex = nameIndex;
            cmbRunoffParameter.IDFieldIndex = nameIndex;
            cmbRunoffParameter.CanNullValue = true;
            cmbRunoffParameter.FillValues();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes the dialog end with OK; the designer also
            // gives this button DialogResult OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            // The cast depends on the list items being the SiteAreaTypeItem objects bound in
            // FillComboboxes.
            Parameters.FillingAreaType =
                ((SiteAreaTypeItem) cmbAreaType.SelectedItem).Type;
            Parameters.RunoffParameter = cmbRunoffParameter.SelectedID;
            Parameters.UseCurrentMapExtentOnly = chkUseCurrentMapExtent.Checked;
            Parameters.UseSelectedCatchmentsOnly = chkSelectedCatchmentsOnly.Checked;
            Parameters.DeleteOldAreasCreatedByFilling =
                chkDeleteOldGeneratedAreas.Checked;
            Parameters.MinimumArea = nmMinimalArea.DoubleValue;

            Close();
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            // Cancel copies nothing, so Parameters keeps the caller's values.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillCatchmentsDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblIntorduction = new System.Windows.Forms.Label();
            this.chkSelectedCatchmentsOnly = new System.Windows.Forms.CheckBox();
            this.chkUseCurrentMapExtent = new System.Windows.Forms.CheckBox();
            this.lblRunoffParameter = new System.Windows.Forms.Label();
            this.cmbRunoffParameter = new FOGTableFieldControl(this.components);
            this.lblAreaType = new System.Windows.Forms.Label();
            this.cmbAreaType = new System.Windows.Forms.ComboBox();
            this.lblSqMeters = new System.Windows.Forms.Label();
            this.nmMinimalArea = new FogNumericControl(this.components);
            this.lblMinimalArea = new System.Windows.Forms.Label();
            this.chkDeleteOldGeneratedAreas = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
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
            // lblIntorduction
            // 
            resources.ApplyResources(this.lblIntorduction, "lblIntorduction");
            this.lblIntorduction.Name = "lblIntorduction";
            // 
            // chkSelectedCatchmentsOnly
            // 
            resources.ApplyResources(this.chkSelectedCatchmentsOnly, "chkSelectedCatchmentsOnly");
            this.chkSelectedCatchmentsOnly.Checked = true;
            this.chkSelectedCatchmentsOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectedCatchmentsOnly.Name = "chkSelectedCatchmentsOnly";
            this.chkSelectedCatchmentsOnly.UseVisualStyleBackColor = true;
            // 
            // chkUseCurrentMapExtent
            // 
            resources.ApplyResources(this.chkUseCurrentMapExtent, "chkUseCurrentMapExtent");
            this.chkUseCurrentMapExtent.Name = "chkUseCurrentMapExtent";
            this.chkUseCurrentMapExtent.UseVisualStyleBackColor = true;
            // 
            // lblRunoffParameter
            // 
            resources.ApplyResources(this.lblRunoffParameter, "lblRunoffParameter");
            this.lblRunoffParameter.Name = "lblRunoffParameter";
            // 
            // cmbRunoffParameter
            // 
            this.cmbRunoffParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffParameter.DropDownWidth = 180;
            this.cmbRunoffParameter.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRunoffParameter, "cmbRunoffParameter");
            this.cmbRunoffParameter.Name = "cmbRunoffParameter";
            this.cmbRunoffParameter.UniqueValues = false;
            // 
            // lblAreaType
            // 
            resources.ApplyResources(this.lblAreaType, "lblAreaType");
            this.lblAreaType.Name = "lblAreaType";
            // 
            // cmbAreaType
            // 
            this.cmbAreaType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAreaType, "cmbAreaType");
            this.cmbAreaType.Name = "cmbAreaType";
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
            this.nmMinimalArea.Value = null;
            // 
            // lblMinimalArea
            // 
            resources.ApplyResources(this.lblMinimalArea, "lblMinimalArea");
            this.lblMinimalArea.Name = "lblMinimalArea";
            // 
            // chkDeleteOldGeneratedAreas
            // 
            resources.ApplyResources(this.chkDeleteOldGeneratedAreas, "chkDeleteOldGeneratedAreas");
            this.chkDeleteOldGeneratedAreas.Name = "chkDeleteOldGeneratedAreas";
            this.chkDeleteOldGeneratedAreas.UseVisualStyleBackColor = true;
            // 
            // FillCatchmentsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDeleteOldGeneratedAreas);
            this.Controls.Add(this.lblRunoffParameter);
            this.Controls.Add(this.lblSqMeters);
            this.Controls.Add(this.cmbRunoffParameter);
            this.Controls.Add(this.nmMinimalArea);
            this.Controls.Add(this.lblAreaType);
            this.Controls.Add(this.cmbAreaType);
            this.Controls.Add(this.lblMinimalArea);
            this.Controls.Add(this.chkUseCurrentMapExtent);
            this.Controls.Add(this.chkSelectedCatchmentsOnly);
            this.Controls.Add(this.lblIntorduction);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.btnHelp);
            this.Name = "FillCatchmentsDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Helper

        /// <summary>
        /// Pairs an area-type enum value with its display name, so the combobox can show one and
        /// return the other.
        /// </summary>
        private class SiteAreaTypeItem
        {
            public string DisplayName { get; set; }
            public He7CatchmentFillingAreaType Type { get; set; }
        }

        #endregion
    }
}
