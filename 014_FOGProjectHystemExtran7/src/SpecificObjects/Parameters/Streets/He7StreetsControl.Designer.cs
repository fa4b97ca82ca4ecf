namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets
{
  partial class He7StreetsControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.GroupBox grbParameters;
    private FOG.Common.FOGTextControl txtStreetId;
    private System.Windows.Forms.TextBox txbAbbreviation;
    private System.Windows.Forms.TextBox txbComment;
    private System.Windows.Forms.Button btnRenameStreet;
    private System.Windows.Forms.ListBox lbStreets;
    private System.Windows.Forms.Button btnDeleteStreet;
    private System.Windows.Forms.Button btnAddStreet;
    private System.Windows.Forms.Panel pnlListToolbar;
    private System.Windows.Forms.Button btnCopy;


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
      System.Windows.Forms.Label lblName;
      System.Windows.Forms.Label lblAbbreviation;
      System.Windows.Forms.Label lblComment;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7StreetsControl));
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btnRenameStreet = new System.Windows.Forms.Button();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnDeleteStreet = new System.Windows.Forms.Button();
      this.btnAddStreet = new System.Windows.Forms.Button();
      this.btnCopy = new System.Windows.Forms.Button();
      this.grbParameters = new System.Windows.Forms.GroupBox();
      this.txtStreetId = new FOG.Common.FOGTextControl(this.components);
      this.txbAbbreviation = new System.Windows.Forms.TextBox();
      this.txbComment = new System.Windows.Forms.TextBox();
      this.lbStreets = new System.Windows.Forms.ListBox();
      this.pnlListToolbar = new System.Windows.Forms.Panel();
      lblName = new System.Windows.Forms.Label();
      lblAbbreviation = new System.Windows.Forms.Label();
      lblComment = new System.Windows.Forms.Label();
      this.grbParameters.SuspendLayout();
      this.pnlListToolbar.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblName
      // 
      resources.ApplyResources(lblName, "lblName");
      lblName.Name = "lblName";
      this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
      // 
      // lblAbbreviation
      // 
      resources.ApplyResources(lblAbbreviation, "lblAbbreviation");
      lblAbbreviation.Name = "lblAbbreviation";
      this.toolTip.SetToolTip(lblAbbreviation, resources.GetString("lblAbbreviation.ToolTip"));
      // 
      // lblComment
      // 
      resources.ApplyResources(lblComment, "lblComment");
      lblComment.Name = "lblComment";
      this.toolTip.SetToolTip(lblComment, resources.GetString("lblComment.ToolTip"));
      // 
      // btnRenameStreet
      // 
      resources.ApplyResources(this.btnRenameStreet, "btnRenameStreet");
      this.btnRenameStreet.ImageList = this.imageList;
      this.btnRenameStreet.Name = "btnRenameStreet";
      this.toolTip.SetToolTip(this.btnRenameStreet, resources.GetString("btnRenameStreet.ToolTip"));
      this.btnRenameStreet.UseVisualStyleBackColor = true;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.imageList.Images.SetKeyName(0, "add.bmp");
      this.imageList.Images.SetKeyName(1, "delete.bmp");
      this.imageList.Images.SetKeyName(2, "movedown.bmp");
      this.imageList.Images.SetKeyName(3, "moveup.bmp");
      this.imageList.Images.SetKeyName(4, "select.bmp");
      this.imageList.Images.SetKeyName(5, "unselect.bmp");
      this.imageList.Images.SetKeyName(6, "Rename.bmp");
      this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
      this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
      this.imageList.Images.SetKeyName(9, "copy.png");
      // 
      // btnDeleteStreet
      // 
      resources.ApplyResources(this.btnDeleteStreet, "btnDeleteStreet");
      this.btnDeleteStreet.ImageList = this.imageList;
      this.btnDeleteStreet.Name = "btnDeleteStreet";
      this.toolTip.SetToolTip(this.btnDeleteStreet, resources.GetString("btnDeleteStreet.ToolTip"));
      this.btnDeleteStreet.UseVisualStyleBackColor = true;
      // 
      // btnAddStreet
      // 
      resources.ApplyResources(this.btnAddStreet, "btnAddStreet");
      this.btnAddStreet.ImageList = this.imageList;
      this.btnAddStreet.Name = "btnAddStreet";
      this.toolTip.SetToolTip(this.btnAddStreet, resources.GetString("btnAddStreet.ToolTip"));
      this.btnAddStreet.UseVisualStyleBackColor = true;
      // 
      // btnCopy
      // 
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.ImageList = this.imageList;
      this.btnCopy.Name = "btnCopy";
      this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
      this.btnCopy.UseVisualStyleBackColor = true;
      // 
      // grbParameters
      // 
      resources.ApplyResources(this.grbParameters, "grbParameters");
      this.grbParameters.Controls.Add(this.txtStreetId);
      this.grbParameters.Controls.Add(lblName);
      this.grbParameters.Controls.Add(lblAbbreviation);
      this.grbParameters.Controls.Add(lblComment);
      this.grbParameters.Controls.Add(this.txbAbbreviation);
      this.grbParameters.Controls.Add(this.txbComment);
      this.grbParameters.Name = "grbParameters";
      this.grbParameters.TabStop = false;
      this.toolTip.SetToolTip(this.grbParameters, resources.GetString("grbParameters.ToolTip"));
      // 
      // txtStreetId
      // 
      resources.ApplyResources(this.txtStreetId, "txtStreetId");
      this.txtStreetId.Editable = false;
      this.txtStreetId.Name = "txtStreetId";
      this.txtStreetId.ReadOnly = true;
      this.toolTip.SetToolTip(this.txtStreetId, resources.GetString("txtStreetId.ToolTip"));
      this.txtStreetId.Value = "";
      // 
      // txbAbbreviation
      // 
      resources.ApplyResources(this.txbAbbreviation, "txbAbbreviation");
      this.txbAbbreviation.Name = "txbAbbreviation";
      this.toolTip.SetToolTip(this.txbAbbreviation, resources.GetString("txbAbbreviation.ToolTip"));
      // 
      // txbComment
      // 
      this.txbComment.AcceptsReturn = true;
      resources.ApplyResources(this.txbComment, "txbComment");
      this.txbComment.Name = "txbComment";
      this.toolTip.SetToolTip(this.txbComment, resources.GetString("txbComment.ToolTip"));
      // 
      // lbStreets
      // 
      resources.ApplyResources(this.lbStreets, "lbStreets");
      this.lbStreets.FormattingEnabled = true;
      this.lbStreets.Name = "lbStreets";
      this.lbStreets.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbStreets.Sorted = true;
      this.toolTip.SetToolTip(this.lbStreets, resources.GetString("lbStreets.ToolTip"));
      // 
      // pnlListToolbar
      // 
      resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
      this.pnlListToolbar.Controls.Add(this.btnCopy);
      this.pnlListToolbar.Controls.Add(this.btnRenameStreet);
      this.pnlListToolbar.Controls.Add(this.btnDeleteStreet);
      this.pnlListToolbar.Controls.Add(this.btnAddStreet);
      this.pnlListToolbar.Name = "pnlListToolbar";
      this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
      // 
      // He7StreetsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlListToolbar);
      this.Controls.Add(this.grbParameters);
      this.Controls.Add(this.lbStreets);
      this.Name = "He7StreetsControl";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.grbParameters.ResumeLayout(false);
      this.grbParameters.PerformLayout();
      this.pnlListToolbar.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
