namespace FOG.Project.HystemExtran7.Objects.BoundaryCondition
{
    partial class He7BoundaryConditionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7BoundaryConditionControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnEditSegmentclass = new System.Windows.Forms.Button();
            this.cmbSegmentclass = new FOG.Common.FOGTableFieldControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnBoundaryIDFind = new System.Windows.Forms.Button();
            this.txtBoundaryId = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            // 
            // btnEditSegmentclass
            // 
            resources.ApplyResources(this.btnEditSegmentclass, "btnEditSegmentclass");
            this.btnEditSegmentclass.Name = "btnEditSegmentclass";
            this.btnEditSegmentclass.UseVisualStyleBackColor = true;
            // 
            // cmbSegmentclass
            // 
            resources.ApplyResources(this.cmbSegmentclass, "cmbSegmentclass");
            this.cmbSegmentclass.CanNullValue = true;
            this.cmbSegmentclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSegmentclass.FormattingEnabled = true;
            this.cmbSegmentclass.Name = "cmbSegmentclass";
            this.cmbSegmentclass.UniqueValues = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnBoundaryIDFind
            // 
            resources.ApplyResources(this.btnBoundaryIDFind, "btnBoundaryIDFind");
            this.btnBoundaryIDFind.ImageList = this.imageList1;
            this.btnBoundaryIDFind.Name = "btnBoundaryIDFind";
            this.btnBoundaryIDFind.UseVisualStyleBackColor = true;
            // 
            // txtBoundaryId
            // 
            resources.ApplyResources(this.txtBoundaryId, "txtBoundaryId");
            this.txtBoundaryId.Editable = true;
            this.txtBoundaryId.Name = "txtBoundaryId";
            this.txtBoundaryId.Value = "";
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // He7BoundaryConditionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEditSegmentclass);
            this.Controls.Add(this.cmbSegmentclass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBoundaryIDFind);
            this.Controls.Add(this.txtBoundaryId);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7BoundaryConditionControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnEditSegmentclass;
        private FOG.Common.FOGTableFieldControl cmbSegmentclass;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBoundaryIDFind;
        private FOG.Common.FOGTextControl txtBoundaryId;
        private System.Windows.Forms.Label lblCatchmentID;
    }
}
