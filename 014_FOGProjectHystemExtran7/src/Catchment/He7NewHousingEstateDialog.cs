/*
 * Lets the user choose how sealing degrees are set for a new housing estate and which runoff
 * parameters apply to sealed and unsealed surfaces. OnLoad binds both runoff lists to the same
 * RunoffParameters table. OK and Cancel only set DialogResult and close the dialog. The caller
 * reads ConstructionParameters afterwards, and each read builds a fresh
 * He7HousingEstateConstructionParameters from the current control values.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal class He7NewHousingEstateDialog : StandardApplicationDialog
    {
        private readonly IFogStructure m_structure;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button bttCancel;
        protected System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox grbSealingDegree;
        private System.Windows.Forms.GroupBox grbRunoffParameters;
        private System.Windows.Forms.RadioButton rbIndividualSealingDegree;
        private System.Windows.Forms.NumericUpDown numGlobalSealingDegree;
        private System.Windows.Forms.RadioButton rbGlobalSealingDegree;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private FOGTableFieldControl cmbRunoffParameterUnsealed;
        private System.Windows.Forms.Label lblRunoffParameter;
        private FOGTableFieldControl cmbRunoffParameterSealed;

        public He7NewHousingEstateDialog(IFogStructure structure)
        {
            m_structure = structure;
            InitializeComponent();

            DialogHelpCode = (FogHelpCodes)1414;
        }

        /// <summary>
        /// Nothing is stored: each get reads the controls again, so the result reflects their state
        /// at that moment. GlobalSealingDegree is filled from the numeric box even when the
        /// individual option is chosen.
        /// </summary>
        public He7HousingEstateConstructionParameters ConstructionParameters
        {
            get 
            {
                // NumericUpDown.Value is a decimal, hence the cast to double. SelectedID yields
                // the Name field value, because FillComboboxes uses Name as the ID column.
                return new He7HousingEstateConstructionParameters
                    {
                        UseIndividualSealingDegree = rbIndividualSealingDegree.Checked,
                        GlobalSealingDegree = (double) numGlobalSealingDegree.Value,
                        RunoffParameterSealed = cmbRunoffParameterSealed.SelectedID,
                        RunoffParameterUnsealed = cmbRunoffParameterUnsealed.SelectedID
                    };
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillComboboxes();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// No values are copied here; they stay in the controls until ConstructionParameters is
        /// read.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The numeric box is editable only while the global option is checked. Checking the
        /// individual option unchecks the global one in the same group box, which also raises this
        /// handler.
        /// </summary>
        private void rbGlobalSealingDegree_CheckedChanged(object sender, EventArgs e)
        {
            numGlobalSealingDegree.Enabled = rbGlobalSealingDegree.Checked;
        }

        /// <summary>
        /// Both lists are bound to one table and one field index, looked up once. Each list allows
        /// an empty choice, which SelectedID then passes on as the runoff parameter.
        /// </summary>
        private void FillComboboxes()
        {
            IFogElement runoffParames = m_structure["RunoffParameters"];

            int nameIndex = runoffParames.Fields.FindESRIIndex("Name");

            cmbRunoffParameterSealed.Table = runoffParames.ESRITable;
            cmbRunoffParameterSealed.ValueFieldIndex = nameIndex;
            cmbRunoffParameterSealed.IDFieldIndex = nameIndex;
            cmbRunoffParameterSealed.CanNullValue = true;
            cmbRunoffParameterSealed.FillValues();

            cmbRunoffParameterUnsealed.Table = runoffParames.ESRITable;
            cmbRunoffParameterUnsealed.ValueFieldIndex = nameIndex;
            cmbRunoffParameterUnsealed.IDFieldIndex = nameIndex;
            cmbRunoffParameterUnsealed.CanNullValue = true;
            cmbRunoffParameterUnsealed.FillValues();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7NewHousingEstateDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grbSealingDegree = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numGlobalSealingDegree = new System.Windows.Forms.NumericUpDown();
            this.rbGlobalSealingDegree = new System.Windows.Forms.RadioButton();
            this.rbIndividualSealingDegree = new System.Windows.Forms.RadioButton();
            this.grbRunoffParameters = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRunoffParameterUnsealed = new FOGTableFieldControl(this.components);
            this.lblRunoffParameter = new System.Windows.Forms.Label();
            this.cmbRunoffParameterSealed = new FOGTableFieldControl(this.components);
            this.grbSealingDegree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalSealingDegree)).BeginInit();
            this.grbRunoffParameters.SuspendLayout();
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
            // grbSealingDegree
            // 
            resources.ApplyResources(this.grbSealingDegree, "grbSealingDegree");
            this.grbSealingDegree.Controls.Add(this.label1);
            this.grbSealingDegree.Controls.Add(this.numGlobalSealingDegree);
            this.grbSealingDegree.Controls.Add(this.rbGlobalSealingDegree);
            this.grbSealingDegree.Controls.Add(this.rbIndividualSealingDegree);
            this.grbSealingDegree.Name = "grbSealingDegree";
            this.grbSealingDegree.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numGlobalSealingDegree
            // 
            resources.ApplyResources(this.numGlobalSealingDegree, "numGlobalSealingDegree");
            this.numGlobalSealingDegree.Name = "numGlobalSealingDegree";
            // 
            // rbGlobalSealingDegree
            // 
            resources.ApplyResources(this.rbGlobalSealingDegree, "rbGlobalSealingDegree");
            this.rbGlobalSealingDegree.Name = "rbGlobalSealingDegree";
            this.rbGlobalSealingDegree.UseVisualStyleBackColor = true;
            this.rbGlobalSealingDegree.CheckedChanged += new System.EventHandler(this.rbGlobalSealingDegree_CheckedChanged);
            // 
            // rbIndividualSealingDegree
            // 
            resources.ApplyResources(this.rbIndividualSealingDegree, "rbIndividualSealingDegree");
            this.rbIndividualSealingDegree.Checked = true;
            this.rbIndividualSealingDegree.Name = "rbIndividualSealingDegree";
            this.rbIndividualSealingDegree.TabStop = true;
            this.rbIndividualSealingDegree.UseVisualStyleBackColor = true;
            // 
            // grbRunoffParameters
            // 
            resources.ApplyResources(this.grbRunoffParameters, "grbRunoffParameters");
            this.grbRunoffParameters.Controls.Add(this.label2);
            this.grbRunoffParameters.Controls.Add(this.cmbRunoffParameterUnsealed);
            this.grbRunoffParameters.Controls.Add(this.lblRunoffParameter);
            this.grbRunoffParameters.Controls.Add(this.cmbRunoffParameterSealed);
            this.grbRunoffParameters.Name = "grbRunoffParameters";
            this.grbRunoffParameters.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbRunoffParameterUnsealed
            // 
            resources.ApplyResources(this.cmbRunoffParameterUnsealed, "cmbRunoffParameterUnsealed");
            this.cmbRunoffParameterUnsealed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffParameterUnsealed.DropDownWidth = 180;
            this.cmbRunoffParameterUnsealed.FormattingEnabled = true;
            this.cmbRunoffParameterUnsealed.Name = "cmbRunoffParameterUnsealed";
            this.cmbRunoffParameterUnsealed.UniqueValues = false;
            // 
            // lblRunoffParameter
            // 
            resources.ApplyResources(this.lblRunoffParameter, "lblRunoffParameter");
            this.lblRunoffParameter.Name = "lblRunoffParameter";
            // 
            // cmbRunoffParameterSealed
            // 
            resources.ApplyResources(this.cmbRunoffParameterSealed, "cmbRunoffParameterSealed");
            this.cmbRunoffParameterSealed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffParameterSealed.DropDownWidth = 180;
            this.cmbRunoffParameterSealed.FormattingEnabled = true;
            this.cmbRunoffParameterSealed.Name = "cmbRunoffParameterSealed";
            this.cmbRunoffParameterSealed.UniqueValues = false;
            // 
            // He7NewHousingEstateDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancel;
            this.Controls.Add(this.grbRunoffParameters);
            this.Controls.Add(this.grbSealingDegree);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.btnHelp);
            this.Name = "He7NewHousingEstateDialog";
            this.grbSealingDegree.ResumeLayout(false);
            this.grbSealingDegree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalSealingDegree)).EndInit();
            this.grbRunoffParameters.ResumeLayout(false);
            this.grbRunoffParameters.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
