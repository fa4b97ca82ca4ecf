namespace FOG.Project.Topology.Controls
{
    partial class FogCatchmentTopologyRuleDialog
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FogCatchmentTopologyRuleDialog));
            this.txtRuleName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbRuleTypes = new System.Windows.Forms.ComboBox();
            this.trvFeatureClasses = new System.Windows.Forms.TreeView();
            this.grbDescription = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.grbProperties = new System.Windows.Forms.GroupBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.numArea = new FOG.Common.FogNumericControl(this.components);
            this.grbFeatureClasses = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblRuleName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblRuleType = new System.Windows.Forms.Label();
            this.grbDescription.SuspendLayout();
            this.grbProperties.SuspendLayout();
            this.grbFeatureClasses.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRuleName
            // 
            resources.ApplyResources(lblRuleName, "lblRuleName");
            lblRuleName.Name = "lblRuleName";
            // 
            // lblRuleType
            // 
            resources.ApplyResources(lblRuleType, "lblRuleType");
            lblRuleType.Name = "lblRuleType";
            // 
            // txtRuleName
            // 
            resources.ApplyResources(this.txtRuleName, "txtRuleName");
            this.txtRuleName.Name = "txtRuleName";
            this.txtRuleName.TextChanged += new System.EventHandler(this.txtRuleName_TextChanged);
            this.txtRuleName.Validating += new System.ComponentModel.CancelEventHandler(this.txtRuleName_Validating);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbRuleTypes
            // 
            resources.ApplyResources(this.cmbRuleTypes, "cmbRuleTypes");
            this.cmbRuleTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRuleTypes.FormattingEnabled = true;
            this.cmbRuleTypes.Name = "cmbRuleTypes";
            // 
            // trvFeatureClasses
            // 
            resources.ApplyResources(this.trvFeatureClasses, "trvFeatureClasses");
            this.trvFeatureClasses.CheckBoxes = true;
            this.trvFeatureClasses.Name = "trvFeatureClasses";
            this.trvFeatureClasses.ShowNodeToolTips = true;
            this.trvFeatureClasses.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeNodeAfterCheck);
            // 
            // grbDescription
            // 
            resources.ApplyResources(this.grbDescription, "grbDescription");
            this.grbDescription.Controls.Add(this.txtDescription);
            this.grbDescription.Name = "grbDescription";
            this.grbDescription.TabStop = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            // 
            // grbProperties
            // 
            resources.ApplyResources(this.grbProperties, "grbProperties");
            this.grbProperties.Controls.Add(this.txtRuleName);
            this.grbProperties.Controls.Add(lblRuleName);
            this.grbProperties.Controls.Add(this.lblArea);
            this.grbProperties.Controls.Add(this.numArea);
            this.grbProperties.Controls.Add(this.cmbRuleTypes);
            this.grbProperties.Controls.Add(lblRuleType);
            this.grbProperties.Name = "grbProperties";
            this.grbProperties.TabStop = false;
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // numArea
            // 
            resources.ApplyResources(this.numArea, "numArea");
            this.numArea.Max = 1000000;
            this.numArea.Min = -1000000;
            this.numArea.Name = "numArea";
            this.numArea.Precision = 2;
            this.numArea.Value = null;
            // 
            // grbFeatureClasses
            // 
            resources.ApplyResources(this.grbFeatureClasses, "grbFeatureClasses");
            this.grbFeatureClasses.Controls.Add(this.trvFeatureClasses);
            this.grbFeatureClasses.Name = "grbFeatureClasses";
            this.grbFeatureClasses.TabStop = false;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FogCatchmentTopologyRuleDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grbFeatureClasses);
            this.Controls.Add(this.grbProperties);
            this.Controls.Add(this.grbDescription);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FogCatchmentTopologyRuleDialog";
            this.grbDescription.ResumeLayout(false);
            this.grbDescription.PerformLayout();
            this.grbProperties.ResumeLayout(false);
            this.grbProperties.PerformLayout();
            this.grbFeatureClasses.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtRuleName;
        private System.Windows.Forms.ComboBox cmbRuleTypes;
        private System.Windows.Forms.TreeView trvFeatureClasses;
        private System.Windows.Forms.GroupBox grbDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.GroupBox grbProperties;
        private System.Windows.Forms.Label lblArea;
        private FOG.Common.FogNumericControl numArea;
        private System.Windows.Forms.GroupBox grbFeatureClasses;
        private System.Windows.Forms.Button btnHelp;
    }
}
