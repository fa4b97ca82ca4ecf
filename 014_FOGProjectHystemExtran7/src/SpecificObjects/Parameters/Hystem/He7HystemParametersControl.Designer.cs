namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
  partial class He7HystemParametersControl
  {
    private System.ComponentModel.IContainer components;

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
      System.Windows.Forms.Label lblComments2;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7HystemParametersControl));
      System.Windows.Forms.Label lblComments1;
      System.Windows.Forms.Label lblUserName;
      System.Windows.Forms.Label lblName;
      System.Windows.Forms.Label lblSimulationStart;
      System.Windows.Forms.Label lblSimulationEnd;
      System.Windows.Forms.Label lblWithPollutantSimulation;
      System.Windows.Forms.Label lblResultsFile;
      System.Windows.Forms.Label lblScreenOutput;
      System.Windows.Forms.Label lblEvaporation;
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btnRename = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnCopy = new System.Windows.Forms.Button();
      this.lbItems = new System.Windows.Forms.ListBox();
      this.gbParameters = new System.Windows.Forms.GroupBox();
      this.tabParameters = new System.Windows.Forms.TabControl();
      this.tpSimulation = new System.Windows.Forms.TabPage();
      this.dgvRainRaster = new System.Windows.Forms.DataGridView();
      this.colRainRasterId = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.colRainRasterStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRainRasterEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRainRasterPreRain = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.rbRainRasterRainfallDistribution = new System.Windows.Forms.RadioButton();
      this.rbInconstantRainfallDistribution = new System.Windows.Forms.RadioButton();
      this.dgvRain = new System.Windows.Forms.DataGridView();
      this.colRaingaugeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRainSeriesId = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.colRainStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRainEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colPreRain = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.rbConstantRainfallDistribution = new System.Windows.Forms.RadioButton();
      this.cmbGroupToSimulate = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
      this.label3 = new System.Windows.Forms.Label();
      this.cmbEvaporation = new FOG.Common.Controls.FogIdEnumerationComboBox();
      this.btn_TakeFromRain = new System.Windows.Forms.Button();
      this.btnShowRainRaster = new System.Windows.Forms.Button();
      this.chkPollutantSimulation = new System.Windows.Forms.CheckBox();
      this.gbWaterDistribution = new System.Windows.Forms.GroupBox();
      this.lblManholeBelow = new System.Windows.Forms.Label();
      this.lblManholeAbove = new System.Windows.Forms.Label();
      this.lblToManholePercent = new System.Windows.Forms.Label();
      this.lblFromPercent = new System.Windows.Forms.Label();
      this.slFromToManhole = new System.Windows.Forms.TrackBar();
      this.nmPercentToToManhole = new FOG.Common.FogNumericControl(this.components);
      this.nmPercentToFromManhole = new FOG.Common.FogNumericControl(this.components);
      this.dtSimulationEnd = new System.Windows.Forms.DateTimePicker();
      this.dtSimulationStart = new System.Windows.Forms.DateTimePicker();
      this.tpResults = new System.Windows.Forms.TabPage();
      this.chkScreenOutput = new System.Windows.Forms.CheckBox();
      this.txtResultsFile = new FOG.Common.Controls.FilePathControl();
      this.txtComments2 = new FOG.Common.FOGTextControl(this.components);
      this.txtComments1 = new FOG.Common.FOGTextControl(this.components);
      this.txtUserName = new FOG.Common.FOGTextControl(this.components);
      this.btnSimulation = new System.Windows.Forms.Button();
      this.txtId = new FOG.Common.FOGTextControl(this.components);
      this.pnlListToolbar = new System.Windows.Forms.Panel();
      lblComments2 = new System.Windows.Forms.Label();
      lblComments1 = new System.Windows.Forms.Label();
      lblUserName = new System.Windows.Forms.Label();
      lblName = new System.Windows.Forms.Label();
      lblSimulationStart = new System.Windows.Forms.Label();
      lblSimulationEnd = new System.Windows.Forms.Label();
      lblWithPollutantSimulation = new System.Windows.Forms.Label();
      lblResultsFile = new System.Windows.Forms.Label();
      lblScreenOutput = new System.Windows.Forms.Label();
      lblEvaporation = new System.Windows.Forms.Label();
      this.gbParameters.SuspendLayout();
      this.tabParameters.SuspendLayout();
      this.tpSimulation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRainRaster)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRain)).BeginInit();
      this.gbWaterDistribution.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.slFromToManhole)).BeginInit();
      this.tpResults.SuspendLayout();
      this.pnlListToolbar.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblComments2
      // 
      resources.ApplyResources(lblComments2, "lblComments2");
      lblComments2.Name = "lblComments2";
      this.toolTip.SetToolTip(lblComments2, resources.GetString("lblComments2.ToolTip"));
      // 
      // lblComments1
      // 
      resources.ApplyResources(lblComments1, "lblComments1");
      lblComments1.Name = "lblComments1";
      this.toolTip.SetToolTip(lblComments1, resources.GetString("lblComments1.ToolTip"));
      // 
      // lblUserName
      // 
      resources.ApplyResources(lblUserName, "lblUserName");
      lblUserName.Name = "lblUserName";
      this.toolTip.SetToolTip(lblUserName, resources.GetString("lblUserName.ToolTip"));
      // 
      // lblName
      // 
      resources.ApplyResources(lblName, "lblName");
      lblName.Name = "lblName";
      this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
      // 
      // lblSimulationStart
      // 
      resources.ApplyResources(lblSimulationStart, "lblSimulationStart");
      lblSimulationStart.Name = "lblSimulationStart";
      this.toolTip.SetToolTip(lblSimulationStart, resources.GetString("lblSimulationStart.ToolTip"));
      // 
      // lblSimulationEnd
      // 
      resources.ApplyResources(lblSimulationEnd, "lblSimulationEnd");
      lblSimulationEnd.Name = "lblSimulationEnd";
      this.toolTip.SetToolTip(lblSimulationEnd, resources.GetString("lblSimulationEnd.ToolTip"));
      // 
      // lblWithPollutantSimulation
      // 
      resources.ApplyResources(lblWithPollutantSimulation, "lblWithPollutantSimulation");
      lblWithPollutantSimulation.Name = "lblWithPollutantSimulation";
      this.toolTip.SetToolTip(lblWithPollutantSimulation, resources.GetString("lblWithPollutantSimulation.ToolTip"));
      // 
      // lblResultsFile
      // 
      resources.ApplyResources(lblResultsFile, "lblResultsFile");
      lblResultsFile.Name = "lblResultsFile";
      this.toolTip.SetToolTip(lblResultsFile, resources.GetString("lblResultsFile.ToolTip"));
      // 
      // lblScreenOutput
      // 
      resources.ApplyResources(lblScreenOutput, "lblScreenOutput");
      lblScreenOutput.Name = "lblScreenOutput";
      this.toolTip.SetToolTip(lblScreenOutput, resources.GetString("lblScreenOutput.ToolTip"));
      // 
      // lblEvaporation
      // 
      resources.ApplyResources(lblEvaporation, "lblEvaporation");
      lblEvaporation.Name = "lblEvaporation";
      this.toolTip.SetToolTip(lblEvaporation, resources.GetString("lblEvaporation.ToolTip"));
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
      // lbItems
      // 
      resources.ApplyResources(this.lbItems, "lbItems");
      this.lbItems.FormattingEnabled = true;
      this.lbItems.Name = "lbItems";
      this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbItems.Sorted = true;
      this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
      // 
      // gbParameters
      // 
      resources.ApplyResources(this.gbParameters, "gbParameters");
      this.gbParameters.Controls.Add(this.tabParameters);
      this.gbParameters.Controls.Add(this.txtComments2);
      this.gbParameters.Controls.Add(lblComments2);
      this.gbParameters.Controls.Add(this.txtComments1);
      this.gbParameters.Controls.Add(lblComments1);
      this.gbParameters.Controls.Add(this.txtUserName);
      this.gbParameters.Controls.Add(lblUserName);
      this.gbParameters.Controls.Add(this.btnSimulation);
      this.gbParameters.Controls.Add(this.txtId);
      this.gbParameters.Controls.Add(lblName);
      this.gbParameters.Name = "gbParameters";
      this.gbParameters.TabStop = false;
      this.toolTip.SetToolTip(this.gbParameters, resources.GetString("gbParameters.ToolTip"));
      // 
      // tabParameters
      // 
      resources.ApplyResources(this.tabParameters, "tabParameters");
      this.tabParameters.Controls.Add(this.tpSimulation);
      this.tabParameters.Controls.Add(this.tpResults);
      this.tabParameters.Name = "tabParameters";
      this.tabParameters.SelectedIndex = 0;
      this.toolTip.SetToolTip(this.tabParameters, resources.GetString("tabParameters.ToolTip"));
      // 
      // tpSimulation
      // 
      resources.ApplyResources(this.tpSimulation, "tpSimulation");
      this.tpSimulation.Controls.Add(this.dgvRainRaster);
      this.tpSimulation.Controls.Add(this.rbRainRasterRainfallDistribution);
      this.tpSimulation.Controls.Add(this.rbInconstantRainfallDistribution);
      this.tpSimulation.Controls.Add(this.dgvRain);
      this.tpSimulation.Controls.Add(this.rbConstantRainfallDistribution);
      this.tpSimulation.Controls.Add(this.cmbGroupToSimulate);
      this.tpSimulation.Controls.Add(this.label3);
      this.tpSimulation.Controls.Add(this.cmbEvaporation);
      this.tpSimulation.Controls.Add(lblEvaporation);
      this.tpSimulation.Controls.Add(this.btn_TakeFromRain);
      this.tpSimulation.Controls.Add(this.btnShowRainRaster);
      this.tpSimulation.Controls.Add(this.chkPollutantSimulation);
      this.tpSimulation.Controls.Add(lblWithPollutantSimulation);
      this.tpSimulation.Controls.Add(this.gbWaterDistribution);
      this.tpSimulation.Controls.Add(this.dtSimulationEnd);
      this.tpSimulation.Controls.Add(lblSimulationEnd);
      this.tpSimulation.Controls.Add(this.dtSimulationStart);
      this.tpSimulation.Controls.Add(lblSimulationStart);
      this.tpSimulation.Name = "tpSimulation";
      this.toolTip.SetToolTip(this.tpSimulation, resources.GetString("tpSimulation.ToolTip"));
      this.tpSimulation.UseVisualStyleBackColor = true;
      // 
      // dgvRainRaster
      // 
      resources.ApplyResources(this.dgvRainRaster, "dgvRainRaster");
      this.dgvRainRaster.AllowUserToAddRows = false;
      this.dgvRainRaster.AllowUserToDeleteRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.Linen;
      this.dgvRainRaster.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvRainRaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgvRainRaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvRainRaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRainRasterId,
            this.colRainRasterStart,
            this.colRainRasterEnd,
            this.colRainRasterPreRain});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvRainRaster.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgvRainRaster.Name = "dgvRainRaster";
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvRainRaster.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
      this.dgvRainRaster.RowHeadersVisible = false;
      this.dgvRainRaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.toolTip.SetToolTip(this.dgvRainRaster, resources.GetString("dgvRainRaster.ToolTip"));
      // 
      // colRainRasterId
      // 
      resources.ApplyResources(this.colRainRasterId, "colRainRasterId");
      this.colRainRasterId.Name = "colRainRasterId";
      // 
      // colRainRasterStart
      // 
      resources.ApplyResources(this.colRainRasterStart, "colRainRasterStart");
      this.colRainRasterStart.Name = "colRainRasterStart";
      this.colRainRasterStart.ReadOnly = true;
      // 
      // colRainRasterEnd
      // 
      resources.ApplyResources(this.colRainRasterEnd, "colRainRasterEnd");
      this.colRainRasterEnd.Name = "colRainRasterEnd";
      this.colRainRasterEnd.ReadOnly = true;
      // 
      // colRainRasterPreRain
      // 
      resources.ApplyResources(this.colRainRasterPreRain, "colRainRasterPreRain");
      this.colRainRasterPreRain.Name = "colRainRasterPreRain";
      // 
      // rbRainRasterRainfallDistribution
      // 
      resources.ApplyResources(this.rbRainRasterRainfallDistribution, "rbRainRasterRainfallDistribution");
      this.rbRainRasterRainfallDistribution.Name = "rbRainRasterRainfallDistribution";
      this.rbRainRasterRainfallDistribution.TabStop = true;
      this.toolTip.SetToolTip(this.rbRainRasterRainfallDistribution, resources.GetString("rbRainRasterRainfallDistribution.ToolTip"));
      this.rbRainRasterRainfallDistribution.UseVisualStyleBackColor = true;
      // 
      // rbInconstantRainfallDistribution
      // 
      resources.ApplyResources(this.rbInconstantRainfallDistribution, "rbInconstantRainfallDistribution");
      this.rbInconstantRainfallDistribution.Name = "rbInconstantRainfallDistribution";
      this.rbInconstantRainfallDistribution.TabStop = true;
      this.toolTip.SetToolTip(this.rbInconstantRainfallDistribution, resources.GetString("rbInconstantRainfallDistribution.ToolTip"));
      this.rbInconstantRainfallDistribution.UseVisualStyleBackColor = true;
      // 
      // dgvRain
      // 
      resources.ApplyResources(this.dgvRain, "dgvRain");
      this.dgvRain.AllowUserToAddRows = false;
      this.dgvRain.AllowUserToDeleteRows = false;
      dataGridViewCellStyle5.BackColor = System.Drawing.Color.Linen;
      this.dgvRain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvRain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
      this.dgvRain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvRain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRaingaugeId,
            this.colRainSeriesId,
            this.colRainStart,
            this.colRainEnd,
            this.colPreRain});
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvRain.DefaultCellStyle = dataGridViewCellStyle7;
      this.dgvRain.Name = "dgvRain";
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvRain.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
      this.dgvRain.RowHeadersVisible = false;
      this.dgvRain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.toolTip.SetToolTip(this.dgvRain, resources.GetString("dgvRain.ToolTip"));
      // 
      // colRaingaugeId
      // 
      this.colRaingaugeId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.colRaingaugeId, "colRaingaugeId");
      this.colRaingaugeId.Name = "colRaingaugeId";
      this.colRaingaugeId.ReadOnly = true;
      // 
      // colRainSeriesId
      // 
      resources.ApplyResources(this.colRainSeriesId, "colRainSeriesId");
      this.colRainSeriesId.Name = "colRainSeriesId";
      // 
      // colRainStart
      // 
      resources.ApplyResources(this.colRainStart, "colRainStart");
      this.colRainStart.Name = "colRainStart";
      this.colRainStart.ReadOnly = true;
      // 
      // colRainEnd
      // 
      resources.ApplyResources(this.colRainEnd, "colRainEnd");
      this.colRainEnd.Name = "colRainEnd";
      this.colRainEnd.ReadOnly = true;
      // 
      // colPreRain
      // 
      resources.ApplyResources(this.colPreRain, "colPreRain");
      this.colPreRain.Name = "colPreRain";
      // 
      // rbConstantRainfallDistribution
      // 
      resources.ApplyResources(this.rbConstantRainfallDistribution, "rbConstantRainfallDistribution");
      this.rbConstantRainfallDistribution.Name = "rbConstantRainfallDistribution";
      this.rbConstantRainfallDistribution.TabStop = true;
      this.toolTip.SetToolTip(this.rbConstantRainfallDistribution, resources.GetString("rbConstantRainfallDistribution.ToolTip"));
      this.rbConstantRainfallDistribution.UseVisualStyleBackColor = true;
      // 
      // cmbGroupToSimulate
      // 
      resources.ApplyResources(this.cmbGroupToSimulate, "cmbGroupToSimulate");
      this.cmbGroupToSimulate.AllowResizeDropDown = true;
      this.cmbGroupToSimulate.ControlSize = new System.Drawing.Size(121, 97);
      this.cmbGroupToSimulate.DropSize = new System.Drawing.Size(121, 106);
      this.cmbGroupToSimulate.GroupFilterCollection = null;
      this.cmbGroupToSimulate.Name = "cmbGroupToSimulate";
      this.cmbGroupToSimulate.SupportsSelection = false;
      this.toolTip.SetToolTip(this.cmbGroupToSimulate, resources.GetString("cmbGroupToSimulate.ToolTip"));
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
      // 
      // cmbEvaporation
      // 
      resources.ApplyResources(this.cmbEvaporation, "cmbEvaporation");
      this.cmbEvaporation.CanNullValue = true;
      this.cmbEvaporation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEvaporation.FormattingEnabled = true;
      this.cmbEvaporation.Ids = null;
      this.cmbEvaporation.Name = "cmbEvaporation";
      this.cmbEvaporation.NullValue = "<null>";
      this.toolTip.SetToolTip(this.cmbEvaporation, resources.GetString("cmbEvaporation.ToolTip"));
      // 
      // btn_TakeFromRain
      // 
      resources.ApplyResources(this.btn_TakeFromRain, "btn_TakeFromRain");
      this.btn_TakeFromRain.Name = "btn_TakeFromRain";
      this.toolTip.SetToolTip(this.btn_TakeFromRain, resources.GetString("btn_TakeFromRain.ToolTip"));
      this.btn_TakeFromRain.UseVisualStyleBackColor = true;
      this.btn_TakeFromRain.Click += new System.EventHandler(this.btn_TakeFromRain_Click);
      // 
      // btnShowRainRaster
      // 
      resources.ApplyResources(this.btnShowRainRaster, "btnShowRainRaster");
      this.btnShowRainRaster.Name = "btnShowRainRaster";
      this.toolTip.SetToolTip(this.btnShowRainRaster, resources.GetString("btnShowRainRaster.ToolTip"));
      this.btnShowRainRaster.UseVisualStyleBackColor = true;
      this.btnShowRainRaster.Click += new System.EventHandler(this.btnShowRainRaster_Click);
      // 
      // chkPollutantSimulation
      // 
      resources.ApplyResources(this.chkPollutantSimulation, "chkPollutantSimulation");
      this.chkPollutantSimulation.Name = "chkPollutantSimulation";
      this.toolTip.SetToolTip(this.chkPollutantSimulation, resources.GetString("chkPollutantSimulation.ToolTip"));
      this.chkPollutantSimulation.UseVisualStyleBackColor = true;
      // 
      // gbWaterDistribution
      // 
      resources.ApplyResources(this.gbWaterDistribution, "gbWaterDistribution");
      this.gbWaterDistribution.Controls.Add(this.lblManholeBelow);
      this.gbWaterDistribution.Controls.Add(this.lblManholeAbove);
      this.gbWaterDistribution.Controls.Add(this.lblToManholePercent);
      this.gbWaterDistribution.Controls.Add(this.lblFromPercent);
      this.gbWaterDistribution.Controls.Add(this.slFromToManhole);
      this.gbWaterDistribution.Controls.Add(this.nmPercentToToManhole);
      this.gbWaterDistribution.Controls.Add(this.nmPercentToFromManhole);
      this.gbWaterDistribution.Name = "gbWaterDistribution";
      this.gbWaterDistribution.TabStop = false;
      this.toolTip.SetToolTip(this.gbWaterDistribution, resources.GetString("gbWaterDistribution.ToolTip"));
      // 
      // lblManholeBelow
      // 
      resources.ApplyResources(this.lblManholeBelow, "lblManholeBelow");
      this.lblManholeBelow.Name = "lblManholeBelow";
      this.toolTip.SetToolTip(this.lblManholeBelow, resources.GetString("lblManholeBelow.ToolTip"));
      // 
      // lblManholeAbove
      // 
      resources.ApplyResources(this.lblManholeAbove, "lblManholeAbove");
      this.lblManholeAbove.Name = "lblManholeAbove";
      this.toolTip.SetToolTip(this.lblManholeAbove, resources.GetString("lblManholeAbove.ToolTip"));
      // 
      // lblToManholePercent
      // 
      resources.ApplyResources(this.lblToManholePercent, "lblToManholePercent");
      this.lblToManholePercent.Name = "lblToManholePercent";
      this.toolTip.SetToolTip(this.lblToManholePercent, resources.GetString("lblToManholePercent.ToolTip"));
      // 
      // lblFromPercent
      // 
      resources.ApplyResources(this.lblFromPercent, "lblFromPercent");
      this.lblFromPercent.Name = "lblFromPercent";
      this.toolTip.SetToolTip(this.lblFromPercent, resources.GetString("lblFromPercent.ToolTip"));
      // 
      // slFromToManhole
      // 
      resources.ApplyResources(this.slFromToManhole, "slFromToManhole");
      this.slFromToManhole.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.slFromToManhole.LargeChange = 10;
      this.slFromToManhole.Maximum = 100;
      this.slFromToManhole.Name = "slFromToManhole";
      this.slFromToManhole.TickFrequency = 10;
      this.toolTip.SetToolTip(this.slFromToManhole, resources.GetString("slFromToManhole.ToolTip"));
      // 
      // nmPercentToToManhole
      // 
      resources.ApplyResources(this.nmPercentToToManhole, "nmPercentToToManhole");
      this.nmPercentToToManhole.Max = 1000000D;
      this.nmPercentToToManhole.Min = -1000000D;
      this.nmPercentToToManhole.Name = "nmPercentToToManhole";
      this.nmPercentToToManhole.Precision = -1;
      this.toolTip.SetToolTip(this.nmPercentToToManhole, resources.GetString("nmPercentToToManhole.ToolTip"));
      this.nmPercentToToManhole.Value = null;
      // 
      // nmPercentToFromManhole
      // 
      resources.ApplyResources(this.nmPercentToFromManhole, "nmPercentToFromManhole");
      this.nmPercentToFromManhole.Max = 1000000D;
      this.nmPercentToFromManhole.Min = -1000000D;
      this.nmPercentToFromManhole.Name = "nmPercentToFromManhole";
      this.nmPercentToFromManhole.Precision = -1;
      this.toolTip.SetToolTip(this.nmPercentToFromManhole, resources.GetString("nmPercentToFromManhole.ToolTip"));
      this.nmPercentToFromManhole.Value = null;
      // 
      // dtSimulationEnd
      // 
      resources.ApplyResources(this.dtSimulationEnd, "dtSimulationEnd");
      this.dtSimulationEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtSimulationEnd.Name = "dtSimulationEnd";
      this.toolTip.SetToolTip(this.dtSimulationEnd, resources.GetString("dtSimulationEnd.ToolTip"));
      // 
      // dtSimulationStart
      // 
      resources.ApplyResources(this.dtSimulationStart, "dtSimulationStart");
      this.dtSimulationStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtSimulationStart.Name = "dtSimulationStart";
      this.toolTip.SetToolTip(this.dtSimulationStart, resources.GetString("dtSimulationStart.ToolTip"));
      // 
      // tpResults
      // 
      resources.ApplyResources(this.tpResults, "tpResults");
      this.tpResults.Controls.Add(this.chkScreenOutput);
      this.tpResults.Controls.Add(lblScreenOutput);
      this.tpResults.Controls.Add(lblResultsFile);
      this.tpResults.Controls.Add(this.txtResultsFile);
      this.tpResults.Name = "tpResults";
      this.toolTip.SetToolTip(this.tpResults, resources.GetString("tpResults.ToolTip"));
      this.tpResults.UseVisualStyleBackColor = true;
      // 
      // chkScreenOutput
      // 
      resources.ApplyResources(this.chkScreenOutput, "chkScreenOutput");
      this.chkScreenOutput.BackColor = System.Drawing.Color.Transparent;
      this.chkScreenOutput.Name = "chkScreenOutput";
      this.toolTip.SetToolTip(this.chkScreenOutput, resources.GetString("chkScreenOutput.ToolTip"));
      this.chkScreenOutput.UseVisualStyleBackColor = false;
      // 
      // txtResultsFile
      // 
      resources.ApplyResources(this.txtResultsFile, "txtResultsFile");
      this.txtResultsFile.AllowNotExistingFiles = true;
      this.txtResultsFile.DefaultExtension = "";
      this.txtResultsFile.FilePath = "";
      this.txtResultsFile.FileTypeName = "Result database";
      this.txtResultsFile.IsSaveDialog = false;
      this.txtResultsFile.Name = "txtResultsFile";
      this.toolTip.SetToolTip(this.txtResultsFile, resources.GetString("txtResultsFile.ToolTip"));
      this.txtResultsFile.Leave += new System.EventHandler(this.txtResultsFile_Leave);
      // 
      // txtComments2
      // 
      resources.ApplyResources(this.txtComments2, "txtComments2");
      this.txtComments2.Editable = true;
      this.txtComments2.Name = "txtComments2";
      this.toolTip.SetToolTip(this.txtComments2, resources.GetString("txtComments2.ToolTip"));
      this.txtComments2.Value = "";
      // 
      // txtComments1
      // 
      resources.ApplyResources(this.txtComments1, "txtComments1");
      this.txtComments1.Editable = true;
      this.txtComments1.Name = "txtComments1";
      this.toolTip.SetToolTip(this.txtComments1, resources.GetString("txtComments1.ToolTip"));
      this.txtComments1.Value = "";
      // 
      // txtUserName
      // 
      resources.ApplyResources(this.txtUserName, "txtUserName");
      this.txtUserName.Editable = true;
      this.txtUserName.Name = "txtUserName";
      this.toolTip.SetToolTip(this.txtUserName, resources.GetString("txtUserName.ToolTip"));
      this.txtUserName.Value = "";
      // 
      // btnSimulation
      // 
      resources.ApplyResources(this.btnSimulation, "btnSimulation");
      this.btnSimulation.Name = "btnSimulation";
      this.toolTip.SetToolTip(this.btnSimulation, resources.GetString("btnSimulation.ToolTip"));
      this.btnSimulation.UseVisualStyleBackColor = true;
      this.btnSimulation.Click += new System.EventHandler(this.btnSimulation_Click);
      // 
      // txtId
      // 
      resources.ApplyResources(this.txtId, "txtId");
      this.txtId.Editable = false;
      this.txtId.Name = "txtId";
      this.txtId.ReadOnly = true;
      this.toolTip.SetToolTip(this.txtId, resources.GetString("txtId.ToolTip"));
      this.txtId.Value = "";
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
      // He7HystemParametersControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbParameters);
      this.Controls.Add(this.pnlListToolbar);
      this.Controls.Add(this.lbItems);
      this.Name = "He7HystemParametersControl";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.gbParameters.ResumeLayout(false);
      this.gbParameters.PerformLayout();
      this.tabParameters.ResumeLayout(false);
      this.tpSimulation.ResumeLayout(false);
      this.tpSimulation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRainRaster)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvRain)).EndInit();
      this.gbWaterDistribution.ResumeLayout(false);
      this.gbWaterDistribution.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.slFromToManhole)).EndInit();
      this.tpResults.ResumeLayout(false);
      this.tpResults.PerformLayout();
      this.pnlListToolbar.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ListBox lbItems;
    private System.Windows.Forms.GroupBox gbParameters;
    private FOG.Common.FOGTextControl txtComments2;
    private FOG.Common.FOGTextControl txtComments1;
    private FOG.Common.FOGTextControl txtUserName;
    private System.Windows.Forms.Button btnSimulation;
    private FOG.Common.FOGTextControl txtId;
    private System.Windows.Forms.Panel pnlListToolbar;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.TabControl tabParameters;
    private System.Windows.Forms.TabPage tpSimulation;
    private System.Windows.Forms.TabPage tpResults;
    private System.Windows.Forms.DateTimePicker dtSimulationStart;
    private System.Windows.Forms.GroupBox gbWaterDistribution;
    private System.Windows.Forms.DateTimePicker dtSimulationEnd;
    private System.Windows.Forms.Label lblFromPercent;
    private System.Windows.Forms.TrackBar slFromToManhole;
    private FOG.Common.FogNumericControl nmPercentToToManhole;
    private FOG.Common.FogNumericControl nmPercentToFromManhole;
    private System.Windows.Forms.Label lblToManholePercent;
    private System.Windows.Forms.CheckBox chkPollutantSimulation;
    private System.Windows.Forms.Label lblManholeBelow;
    private System.Windows.Forms.Label lblManholeAbove;
    private FOG.Common.Controls.FilePathControl txtResultsFile;
    private System.Windows.Forms.CheckBox chkScreenOutput;
    private System.Windows.Forms.Button btnShowRainRaster;
    private System.Windows.Forms.Button btn_TakeFromRain;
    private System.Windows.Forms.Button btnCopy;
    private FOG.Common.Controls.FogIdEnumerationComboBox cmbEvaporation;
    private FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl cmbGroupToSimulate;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.DataGridView dgvRainRaster;
    private System.Windows.Forms.DataGridViewComboBoxColumn colRainRasterId;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRainRasterStart;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRainRasterEnd;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRainRasterPreRain;
    private System.Windows.Forms.RadioButton rbRainRasterRainfallDistribution;
    private System.Windows.Forms.RadioButton rbInconstantRainfallDistribution;
    private System.Windows.Forms.DataGridView dgvRain;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRaingaugeId;
    private System.Windows.Forms.DataGridViewComboBoxColumn colRainSeriesId;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRainStart;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRainEnd;
    private System.Windows.Forms.DataGridViewTextBoxColumn colPreRain;
    private System.Windows.Forms.RadioButton rbConstantRainfallDistribution;
  }
}
