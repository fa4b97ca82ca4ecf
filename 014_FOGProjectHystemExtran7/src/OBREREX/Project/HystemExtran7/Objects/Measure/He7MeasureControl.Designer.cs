namespace FOG.Project.HystemExtran7.Objects.Measure
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using FOG.Common;

  /// <summary>
  /// UserControl for a Measure dockable window.
  /// </summary>
  partial class He7MeasureControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components;
    private ImageList imageList1;
    private Button btnMeasureIDFind;
    private FOGTextControl txtMeasureID;
    private Label lblCatchmentID;
    private FogNumericControl numOverflowHeight;
    private Label label1;
    private CheckBox chkAbsolute;
    private Label lblUnitElevationChange;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// True if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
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
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(He7MeasureControl));
      this.imageList1 = new ImageList(this.components);
      this.btnMeasureIDFind = new Button();
      this.txtMeasureID = new FOGTextControl(this.components);
      this.lblCatchmentID = new Label();
      this.numOverflowHeight = new FOG.Common.FogNumericControl(this.components);
      this.label1 = new Label();
      this.chkAbsolute = new CheckBox();
      this.lblUnitElevationChange = new Label();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.ImageStream =
        ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "find.png");
      // 
      // btnMeasureIDFind
      // 
      resources.ApplyResources(this.btnMeasureIDFind, "btnMeasureIDFind");
      this.btnMeasureIDFind.ImageList = this.imageList1;
      this.btnMeasureIDFind.Name = "btnMeasureIDFind";
      this.btnMeasureIDFind.UseVisualStyleBackColor = true;
      // 
      // txtMeasureID
      // 
      this.txtMeasureID.Editable = true;
      resources.ApplyResources(this.txtMeasureID, "txtMeasureID");
      this.txtMeasureID.Name = "txtMeasureID";
      this.txtMeasureID.Value = "";
      // 
      // lblCatchmentID
      // 
      resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
      this.lblCatchmentID.Name = "lblCatchmentID";
      // 
      // numOverflowHeight
      // 
      resources.ApplyResources(this.numOverflowHeight, "numOverflowHeight");
      this.numOverflowHeight.Max = 1000000D;
      this.numOverflowHeight.Min = -1000000D;
      this.numOverflowHeight.Name = "numOverflowHeight";
      this.numOverflowHeight.Precision = -1;
      this.numOverflowHeight.Value = null;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chkAbsolute
      // 
      resources.ApplyResources(this.chkAbsolute, "chkAbsolute");
      this.chkAbsolute.Name = "chkAbsolute";
      this.chkAbsolute.UseVisualStyleBackColor = true;
      this.chkAbsolute.CheckedChanged += new EventHandler(this.chkAbsolute_CheckedChanged);
      // 
      // lblUnitElevationChange
      // 
      resources.ApplyResources(this.lblUnitElevationChange, "lblUnitElevationChange");
      this.lblUnitElevationChange.Name = "lblUnitElevationChange";
      // 
      // He7MeasureControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.lblUnitElevationChange);
      this.Controls.Add(this.chkAbsolute);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.numOverflowHeight);
      this.Controls.Add(this.btnMeasureIDFind);
      this.Controls.Add(this.txtMeasureID);
      this.Controls.Add(this.lblCatchmentID);
      this.Name = "He7MeasureControl";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
