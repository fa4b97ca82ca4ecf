namespace FOG.Project.HystemExtran7.Objects.ControlSection
{
    partial class He7ControlSectionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ControlSectionControl));
            this.btnControlSectionIDFind = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtControlSectionID = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRunoff = new System.Windows.Forms.RadioButton();
            this.rbRunoffVolume = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbResult = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnControlSectionIDFind
            // 
            resources.ApplyResources(this.btnControlSectionIDFind, "btnControlSectionIDFind");
            this.btnControlSectionIDFind.ImageList = this.imageList1;
            this.btnControlSectionIDFind.Name = "btnControlSectionIDFind";
            this.btnControlSectionIDFind.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            // 
            // txtControlSectionID
            // 
            resources.ApplyResources(this.txtControlSectionID, "txtControlSectionID");
            this.txtControlSectionID.Editable = true;
            this.txtControlSectionID.Name = "txtControlSectionID";
            this.txtControlSectionID.Value = "";
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // btnShowResults
            // 
            resources.ApplyResources(this.btnShowResults, "btnShowResults");
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.UseVisualStyleBackColor = true;
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbRunoff);
            this.groupBox1.Controls.Add(this.rbRunoffVolume);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbRunoff
            // 
            resources.ApplyResources(this.rbRunoff, "rbRunoff");
            this.rbRunoff.Name = "rbRunoff";
            this.rbRunoff.TabStop = true;
            this.rbRunoff.UseVisualStyleBackColor = true;
            // 
            // rbRunoffVolume
            // 
            resources.ApplyResources(this.rbRunoffVolume, "rbRunoffVolume");
            this.rbRunoffVolume.Checked = true;
            this.rbRunoffVolume.Name = "rbRunoffVolume";
            this.rbRunoffVolume.TabStop = true;
            this.rbRunoffVolume.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbResult
            // 
            resources.ApplyResources(this.cmbResult, "cmbResult");
            this.cmbResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResult.FormattingEnabled = true;
            this.cmbResult.Ids = null;
            this.cmbResult.Name = "cmbResult";
            this.cmbResult.NullValue = "<null>";
            this.cmbResult.Type = CommonControls.ItemType.ResultItem;
            // 
            // He7ControlSectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbResult);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.btnControlSectionIDFind);
            this.Controls.Add(this.txtControlSectionID);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7ControlSectionControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnControlSectionIDFind;
        private Common.FOGTextControl txtControlSectionID;
        private System.Windows.Forms.Label lblCatchmentID;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnShowResults;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbRunoff;
        private System.Windows.Forms.RadioButton rbRunoffVolume;
        private System.Windows.Forms.Label label1;
        private CommonControls.Fog2DItemSelectionContol cmbResult;
    }
}
