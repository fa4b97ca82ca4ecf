namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType
{
    partial class He7SoilTypeControl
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
			System.Windows.Forms.Label lblName;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7SoilTypeControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnRename = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.pnlListToolbar = new System.Windows.Forms.Panel();
			this.grbParameters = new System.Windows.Forms.GroupBox();
			this.lblDecayConstantUnit = new System.Windows.Forms.Label();
			this.nmDecayConstant = new FOG.Common.FogNumericControl(this.components);
			this.lblRegenerationConstantUnit = new System.Windows.Forms.Label();
			this.nmRegenerationConstant = new FOG.Common.FogNumericControl(this.components);
			this.lblInfiltrationSinStartUnit = new System.Windows.Forms.Label();
			this.nmInfiltrationSimStart = new FOG.Common.FogNumericControl(this.components);
			this.lblInfiltrationEndUnit = new System.Windows.Forms.Label();
			this.nmInfiltrationEnd = new FOG.Common.FogNumericControl(this.components);
			this.lblInfiltrationStartUnit = new System.Windows.Forms.Label();
			this.nmInfiltrationStart = new FOG.Common.FogNumericControl(this.components);
			this.txtSoilTypeId = new FOG.Common.FOGTextControl(this.components);
			this.txbComment = new System.Windows.Forms.TextBox();
			this.lbItems = new System.Windows.Forms.ListBox();
			lblName = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblInfiltrationStart = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblComment = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblInfiltrationEnd = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblInfiltrationSimStart = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblRegenerationConstant = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblDecayConstant = new System.Windows.Forms.Label();
			this.pnlListToolbar.SuspendLayout();
			this.grbParameters.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			resources.ApplyResources(lblName, "lblName");
			lblName.Name = "lblName";
			this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
			// 
			// lblInfiltrationStart
			// 
			resources.ApplyResources(lblInfiltrationStart, "lblInfiltrationStart");
			lblInfiltrationStart.Name = "lblInfiltrationStart";
			this.toolTip.SetToolTip(lblInfiltrationStart, resources.GetString("lblInfiltrationStart.ToolTip"));
			// 
			// lblComment
			// 
			resources.ApplyResources(lblComment, "lblComment");
			lblComment.Name = "lblComment";
			this.toolTip.SetToolTip(lblComment, resources.GetString("lblComment.ToolTip"));
			// 
			// lblInfiltrationEnd
			// 
			resources.ApplyResources(lblInfiltrationEnd, "lblInfiltrationEnd");
			lblInfiltrationEnd.Name = "lblInfiltrationEnd";
			this.toolTip.SetToolTip(lblInfiltrationEnd, resources.GetString("lblInfiltrationEnd.ToolTip"));
			// 
			// lblInfiltrationSimStart
			// 
			resources.ApplyResources(lblInfiltrationSimStart, "lblInfiltrationSimStart");
			lblInfiltrationSimStart.Name = "lblInfiltrationSimStart";
			this.toolTip.SetToolTip(lblInfiltrationSimStart, resources.GetString("lblInfiltrationSimStart.ToolTip"));
			// 
			// lblRegenerationConstant
			// 
			resources.ApplyResources(lblRegenerationConstant, "lblRegenerationConstant");
			lblRegenerationConstant.Name = "lblRegenerationConstant";
			this.toolTip.SetToolTip(lblRegenerationConstant, resources.GetString("lblRegenerationConstant.ToolTip"));
			// 
			// lblDecayConstant
			// 
			resources.ApplyResources(lblDecayConstant, "lblDecayConstant");
			lblDecayConstant.Name = "lblDecayConstant";
			this.toolTip.SetToolTip(lblDecayConstant, resources.GetString("lblDecayConstant.ToolTip"));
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
			// btnRename
			// 
			resources.ApplyResources(this.btnRename, "btnRename");
			this.btnRename.ImageList = this.imageList;
			this.btnRename.Name = "btnRename";
			this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
			this.btnRename.UseVisualStyleBackColor = true;
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.ImageList = this.imageList;
			this.btnDelete.Name = "btnDelete";
			this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
			this.btnDelete.UseVisualStyleBackColor = true;
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.ImageList = this.imageList;
			this.btnAdd.Name = "btnAdd";
			this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
			this.btnAdd.UseVisualStyleBackColor = true;
			// 
			// btnCopy
			// 
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.ImageList = this.imageList;
			this.btnCopy.Name = "btnCopy";
			this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
			this.btnCopy.UseVisualStyleBackColor = true;
			// 
			// pnlListToolbar
			// 
			resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
			this.pnlListToolbar.Controls.Add(this.btnCopy);
			this.pnlListToolbar.Controls.Add(this.btnRename);
			this.pnlListToolbar.Controls.Add(this.btnDelete);
			this.pnlListToolbar.Controls.Add(this.btnAdd);
			this.pnlListToolbar.Name = "pnlListToolbar";
			this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
			// 
			// grbParameters
			// 
			resources.ApplyResources(this.grbParameters, "grbParameters");
			this.grbParameters.Controls.Add(this.lblDecayConstantUnit);
			this.grbParameters.Controls.Add(this.nmDecayConstant);
			this.grbParameters.Controls.Add(lblDecayConstant);
			this.grbParameters.Controls.Add(this.lblRegenerationConstantUnit);
			this.grbParameters.Controls.Add(this.nmRegenerationConstant);
			this.grbParameters.Controls.Add(lblRegenerationConstant);
			this.grbParameters.Controls.Add(this.lblInfiltrationSinStartUnit);
			this.grbParameters.Controls.Add(this.nmInfiltrationSimStart);
			this.grbParameters.Controls.Add(lblInfiltrationSimStart);
			this.grbParameters.Controls.Add(this.lblInfiltrationEndUnit);
			this.grbParameters.Controls.Add(this.nmInfiltrationEnd);
			this.grbParameters.Controls.Add(lblInfiltrationEnd);
			this.grbParameters.Controls.Add(this.lblInfiltrationStartUnit);
			this.grbParameters.Controls.Add(this.nmInfiltrationStart);
			this.grbParameters.Controls.Add(this.txtSoilTypeId);
			this.grbParameters.Controls.Add(lblName);
			this.grbParameters.Controls.Add(lblInfiltrationStart);
			this.grbParameters.Controls.Add(lblComment);
			this.grbParameters.Controls.Add(this.txbComment);
			this.grbParameters.Name = "grbParameters";
			this.grbParameters.TabStop = false;
			this.toolTip.SetToolTip(this.grbParameters, resources.GetString("grbParameters.ToolTip"));
			// 
			// lblDecayConstantUnit
			// 
			resources.ApplyResources(this.lblDecayConstantUnit, "lblDecayConstantUnit");
			this.lblDecayConstantUnit.Name = "lblDecayConstantUnit";
			this.toolTip.SetToolTip(this.lblDecayConstantUnit, resources.GetString("lblDecayConstantUnit.ToolTip"));
			// 
			// nmDecayConstant
			// 
			resources.ApplyResources(this.nmDecayConstant, "nmDecayConstant");
			this.nmDecayConstant.Max = ((object)(1000000D));
			this.nmDecayConstant.Min = ((object)(-1000000D));
			this.nmDecayConstant.Name = "nmDecayConstant";
			this.nmDecayConstant.Precision = -1;
			this.toolTip.SetToolTip(this.nmDecayConstant, resources.GetString("nmDecayConstant.ToolTip"));
			this.nmDecayConstant.Value = null;
			// 
			// lblRegenerationConstantUnit
			// 
			resources.ApplyResources(this.lblRegenerationConstantUnit, "lblRegenerationConstantUnit");
			this.lblRegenerationConstantUnit.Name = "lblRegenerationConstantUnit";
			this.toolTip.SetToolTip(this.lblRegenerationConstantUnit, resources.GetString("lblRegenerationConstantUnit.ToolTip"));
			// 
			// nmRegenerationConstant
			// 
			resources.ApplyResources(this.nmRegenerationConstant, "nmRegenerationConstant");
			this.nmRegenerationConstant.Max = ((object)(1000000D));
			this.nmRegenerationConstant.Min = ((object)(-1000000D));
			this.nmRegenerationConstant.Name = "nmRegenerationConstant";
			this.nmRegenerationConstant.Precision = -1;
			this.toolTip.SetToolTip(this.nmRegenerationConstant, resources.GetString("nmRegenerationConstant.ToolTip"));
			this.nmRegenerationConstant.Value = null;
			// 
			// lblInfiltrationSinStartUnit
			// 
			resources.ApplyResources(this.lblInfiltrationSinStartUnit, "lblInfiltrationSinStartUnit");
			this.lblInfiltrationSinStartUnit.Name = "lblInfiltrationSinStartUnit";
			this.toolTip.SetToolTip(this.lblInfiltrationSinStartUnit, resources.GetString("lblInfiltrationSinStartUnit.ToolTip"));
			// 
			// nmInfiltrationSimStart
			// 
			resources.ApplyResources(this.nmInfiltrationSimStart, "nmInfiltrationSimStart");
			this.nmInfiltrationSimStart.Max = ((object)(1000000D));
			this.nmInfiltrationSimStart.Min = ((object)(-1000000D));
			this.nmInfiltrationSimStart.Name = "nmInfiltrationSimStart";
			this.nmInfiltrationSimStart.Precision = 3;
			this.toolTip.SetToolTip(this.nmInfiltrationSimStart, resources.GetString("nmInfiltrationSimStart.ToolTip"));
			this.nmInfiltrationSimStart.Value = null;
			// 
			// lblInfiltrationEndUnit
			// 
			resources.ApplyResources(this.lblInfiltrationEndUnit, "lblInfiltrationEndUnit");
			this.lblInfiltrationEndUnit.Name = "lblInfiltrationEndUnit";
			this.toolTip.SetToolTip(this.lblInfiltrationEndUnit, resources.GetString("lblInfiltrationEndUnit.ToolTip"));
			// 
			// nmInfiltrationEnd
			// 
			resources.ApplyResources(this.nmInfiltrationEnd, "nmInfiltrationEnd");
			this.nmInfiltrationEnd.Max = ((object)(1000000D));
			this.nmInfiltrationEnd.Min = ((object)(-1000000D));
			this.nmInfiltrationEnd.Name = "nmInfiltrationEnd";
			this.nmInfiltrationEnd.Precision = -1;
			this.toolTip.SetToolTip(this.nmInfiltrationEnd, resources.GetString("nmInfiltrationEnd.ToolTip"));
			this.nmInfiltrationEnd.Value = null;
			// 
			// lblInfiltrationStartUnit
			// 
			resources.ApplyResources(this.lblInfiltrationStartUnit, "lblInfiltrationStartUnit");
			this.lblInfiltrationStartUnit.Name = "lblInfiltrationStartUnit";
			this.toolTip.SetToolTip(this.lblInfiltrationStartUnit, resources.GetString("lblInfiltrationStartUnit.ToolTip"));
			// 
			// nmInfiltrationStart
			// 
			resources.ApplyResources(this.nmInfiltrationStart, "nmInfiltrationStart");
			this.nmInfiltrationStart.Max = ((object)(1000000D));
			this.nmInfiltrationStart.Min = ((object)(-1000000D));
			this.nmInfiltrationStart.Name = "nmInfiltrationStart";
			this.nmInfiltrationStart.Precision = -1;
			this.toolTip.SetToolTip(this.nmInfiltrationStart, resources.GetString("nmInfiltrationStart.ToolTip"));
			this.nmInfiltrationStart.Value = null;
			// 
			// txtSoilTypeId
			// 
			resources.ApplyResources(this.txtSoilTypeId, "txtSoilTypeId");
			this.txtSoilTypeId.Editable = false;
			this.txtSoilTypeId.Name = "txtSoilTypeId";
			this.txtSoilTypeId.ReadOnly = true;
			this.toolTip.SetToolTip(this.txtSoilTypeId, resources.GetString("txtSoilTypeId.ToolTip"));
			this.txtSoilTypeId.Value = "";
			// 
			// txbComment
			// 
			this.txbComment.AcceptsReturn = true;
			resources.ApplyResources(this.txbComment, "txbComment");
			this.txbComment.Name = "txbComment";
			this.toolTip.SetToolTip(this.txbComment, resources.GetString("txbComment.ToolTip"));
			// 
			// lbItems
			// 
			resources.ApplyResources(this.lbItems, "lbItems");
			this.lbItems.FormattingEnabled = true;
			this.lbItems.Name = "lbItems";
			this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbItems.Sorted = true;
			this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
			// 
			// He7SoilTypeControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlListToolbar);
			this.Controls.Add(this.grbParameters);
			this.Controls.Add(this.lbItems);
			this.Name = "He7SoilTypeControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.pnlListToolbar.ResumeLayout(false);
			this.grbParameters.ResumeLayout(false);
			this.grbParameters.PerformLayout();
			this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel pnlListToolbar;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox grbParameters;
		private FOG.Common.FOGTextControl txtSoilTypeId;
		private System.Windows.Forms.TextBox txbComment;
		private System.Windows.Forms.ListBox lbItems;
		private System.Windows.Forms.Label lblDecayConstantUnit;
		private FOG.Common.FogNumericControl nmDecayConstant;
		private System.Windows.Forms.Label lblRegenerationConstantUnit;
		private FOG.Common.FogNumericControl nmRegenerationConstant;
		private System.Windows.Forms.Label lblInfiltrationSinStartUnit;
		private FOG.Common.FogNumericControl nmInfiltrationSimStart;
		private System.Windows.Forms.Label lblInfiltrationEndUnit;
		private FOG.Common.FogNumericControl nmInfiltrationEnd;
		private System.Windows.Forms.Label lblInfiltrationStartUnit;
		private FOG.Common.FogNumericControl nmInfiltrationStart;
		private System.Windows.Forms.Button btnCopy;
	}
}
