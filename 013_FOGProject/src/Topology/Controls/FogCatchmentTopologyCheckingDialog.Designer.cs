namespace FOG.Project.Topology.Controls
{
    partial class FogCatchmentTopologyCheckingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FogCatchmentTopologyCheckingDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chbUseCurrentExtent = new System.Windows.Forms.CheckBox();
            this.ltvRules = new System.Windows.Forms.ListView();
            this.clnRuleName = new System.Windows.Forms.ColumnHeader();
            this.clnRuleType = new System.Windows.Forms.ColumnHeader();
            this.clnFeatureClasses = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddRule = new System.Windows.Forms.ToolStripButton();
            this.btnEditRule = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveRules = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.selectionModificationControl = new FOG.Common.Controls.SelectionModificationControl();
            this.toolStrip1.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.SuspendLayout();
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
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Layers.bmp");
            // 
            // chbUseCurrentExtent
            // 
            resources.ApplyResources(this.chbUseCurrentExtent, "chbUseCurrentExtent");
            this.chbUseCurrentExtent.Name = "chbUseCurrentExtent";
            this.chbUseCurrentExtent.UseVisualStyleBackColor = true;
            // 
            // ltvRules
            // 
            resources.ApplyResources(this.ltvRules, "ltvRules");
            this.ltvRules.CheckBoxes = true;
            this.ltvRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clnRuleName,
            this.clnRuleType,
            this.clnFeatureClasses});
            this.ltvRules.FullRowSelect = true;
            this.ltvRules.HideSelection = false;
            this.ltvRules.Name = "ltvRules";
            this.ltvRules.ShowItemToolTips = true;
            this.ltvRules.UseCompatibleStateImageBehavior = false;
            this.ltvRules.View = System.Windows.Forms.View.Details;
            this.ltvRules.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ltvRules_ColumnClick);
            this.ltvRules.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.RuleActiveStateChanged);
            this.ltvRules.SelectedIndexChanged += new System.EventHandler(this.SelectedRulesChanged);
            // 
            // clnRuleName
            // 
            resources.ApplyResources(this.clnRuleName, "clnRuleName");
            // 
            // clnRuleType
            // 
            resources.ApplyResources(this.clnRuleType, "clnRuleType");
            // 
            // clnFeatureClasses
            // 
            resources.ApplyResources(this.clnFeatureClasses, "clnFeatureClasses");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddRule,
            this.btnEditRule,
            this.btnRemoveRules});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnAddRule
            // 
            this.btnAddRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAddRule, "btnAddRule");
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.Click += new System.EventHandler(this.AddRuleClick);
            // 
            // btnEditRule
            // 
            this.btnEditRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEditRule, "btnEditRule");
            this.btnEditRule.Name = "btnEditRule";
            this.btnEditRule.Click += new System.EventHandler(this.EditRuleClick);
            // 
            // btnRemoveRules
            // 
            this.btnRemoveRules.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRemoveRules, "btnRemoveRules");
            this.btnRemoveRules.Name = "btnRemoveRules";
            this.btnRemoveRules.Click += new System.EventHandler(this.RemoveRuleClick);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlToolbar
            // 
            resources.ApplyResources(this.pnlToolbar, "pnlToolbar");
            this.pnlToolbar.Controls.Add(this.toolStrip1);
            this.pnlToolbar.Name = "pnlToolbar";
            // 
            // selectionModificationControl
            // 
            resources.ApplyResources(this.selectionModificationControl, "selectionModificationControl");
            this.selectionModificationControl.Name = "selectionModificationControl";
            this.selectionModificationControl.RestoreSelectionEnabled = false;
            this.selectionModificationControl.SelectAllClick += new System.EventHandler(this.selectionModificationControl_SelectAllClick);
            this.selectionModificationControl.SelectNoneClick += new System.EventHandler(this.selectionModificationControl_SelectNoneClick);
            this.selectionModificationControl.InvertSelectionClick += new System.EventHandler(this.selectionModificationControl_SelectInvertClick);
            // 
            // FogCatchmentTopologyCheckingDialog
            // 
            this.AcceptButton = this.btnStart;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.selectionModificationControl);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlToolbar);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.ltvRules);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chbUseCurrentExtent);
            this.Name = "FogCatchmentTopologyCheckingDialog";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlToolbar.ResumeLayout(false);
            this.pnlToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox chbUseCurrentExtent;
        private System.Windows.Forms.ListView ltvRules;
        private System.Windows.Forms.ColumnHeader clnRuleType;
        private System.Windows.Forms.ColumnHeader clnFeatureClasses;
        private System.Windows.Forms.ColumnHeader clnRuleName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAddRule;
        private System.Windows.Forms.ToolStripButton btnEditRule;
        private System.Windows.Forms.ToolStripButton btnRemoveRules;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlToolbar;
        private FOG.Common.Controls.SelectionModificationControl selectionModificationControl;
    }
}
