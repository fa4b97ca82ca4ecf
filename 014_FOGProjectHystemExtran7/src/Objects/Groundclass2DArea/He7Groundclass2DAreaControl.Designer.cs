namespace FOG.Project.HystemExtran7.Objects.Groundclass2DArea
{
  partial class He7Groundclass2DAreaControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7Groundclass2DAreaControl));
      this.btnEditGroundclass = new System.Windows.Forms.Button();
      this.cmbGroundclass = new FOG.Common.FOGTableFieldControl(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.txtName = new FOG.Common.FOGTextControl(this.components);
      this.lblCatchmentID = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.btnNameFind = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // btnEditGroundclass
      // 
      resources.ApplyResources(this.btnEditGroundclass, "btnEditGroundclass");
      this.btnEditGroundclass.Name = "btnEditGroundclass";
      this.btnEditGroundclass.UseVisualStyleBackColor = true;
      // 
      // cmbGroundclass
      // 
      resources.ApplyResources(this.cmbGroundclass, "cmbGroundclass");
      this.cmbGroundclass.CanNullValue = true;
      this.cmbGroundclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGroundclass.FormattingEnabled = true;
      this.cmbGroundclass.Name = "cmbGroundclass";
      this.cmbGroundclass.UniqueValues = false;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // txtName
      // 
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Editable = true;
      this.txtName.Name = "txtName";
      this.txtName.Value = "";
      // 
      // lblCatchmentID
      // 
      resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
      this.lblCatchmentID.Name = "lblCatchmentID";
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "find.png");
      // 
      // btnNameFind
      // 
      resources.ApplyResources(this.btnNameFind, "btnNameFind");
      this.btnNameFind.ImageList = this.imageList1;
      this.btnNameFind.Name = "btnNameFind";
      this.btnNameFind.UseVisualStyleBackColor = true;
      // 
      // He7Groundclass2DAreaControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnEditGroundclass);
      this.Controls.Add(this.cmbGroundclass);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnNameFind);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblCatchmentID);
      this.Name = "He7Groundclass2DAreaControl";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Button btnEditGroundclass;
    protected FOG.Common.FOGTableFieldControl cmbGroundclass;
    private System.Windows.Forms.Label label1;
    private FOG.Common.FOGTextControl txtName;
    private System.Windows.Forms.Label lblCatchmentID;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button btnNameFind;
  }
}
