namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    partial class He7DryWeatherFlowControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }

                if (m_itemControlsMediator != null) {
                    m_itemControlsMediator.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7DryWeatherFlowControl));
            System.Windows.Forms.Label lblHourlyVariationChecksum;
            System.Windows.Forms.Label lblDailyVariationChecksum;
            System.Windows.Forms.Label lblMonthlyVariationChecksum;
            System.Windows.Forms.Label lblHourlyVariationWeekendChecksum;
            System.Windows.Forms.Label lblStartDateTime;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnCopy = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnRenameSelectedItem = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnDeleteSelectedItems = new System.Windows.Forms.Button();
            this.ltbItems = new System.Windows.Forms.ListBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.txtSelectedItemName = new System.Windows.Forms.TextBox();
            this.lblSelectedItemComment = new System.Windows.Forms.Label();
            this.lblSelectedItemName = new System.Windows.Forms.Label();
            this.grbHourlyVariation = new System.Windows.Forms.GroupBox();
            this.txtHourlyVariationChecksum = new System.Windows.Forms.TextBox();
            this.chbHourlyVariation = new System.Windows.Forms.CheckBox();
            this.dgvHourlyVariation = new System.Windows.Forms.DataGridView();
            this.clnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clnFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grbDailyVariation = new System.Windows.Forms.GroupBox();
            this.txtDailyVariationChecksum = new System.Windows.Forms.TextBox();
            this.chbDailyVariation = new System.Windows.Forms.CheckBox();
            this.dgvDailyVariation = new System.Windows.Forms.DataGridView();
            this.clmDayOfWeek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grbMonthlyVariation = new System.Windows.Forms.GroupBox();
            this.txtMonthlyVariationChecksum = new System.Windows.Forms.TextBox();
            this.chbMonthlyVariation = new System.Windows.Forms.CheckBox();
            this.dgvMonthlyVariation = new System.Windows.Forms.DataGridView();
            this.clnMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grbHourlyVariationWeekend = new System.Windows.Forms.GroupBox();
            this.txtHourlyVariationWeekendChecksum = new System.Windows.Forms.TextBox();
            this.chbHourlyVariationWeekend = new System.Windows.Forms.CheckBox();
            this.dgvHourlyVariationWeekend = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chart = new FOG.GraphControls.Controls.TS.AdvancedTimeSeriesEditingChart();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.rbnYear = new System.Windows.Forms.RadioButton();
            this.rbnMonth = new System.Windows.Forms.RadioButton();
            this.rbnWeek = new System.Windows.Forms.RadioButton();
            this.rbnDay = new System.Windows.Forms.RadioButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            lblHourlyVariationChecksum = new System.Windows.Forms.Label();
            lblDailyVariationChecksum = new System.Windows.Forms.Label();
            lblMonthlyVariationChecksum = new System.Windows.Forms.Label();
            lblHourlyVariationWeekendChecksum = new System.Windows.Forms.Label();
            lblStartDateTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.grbHourlyVariation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHourlyVariation)).BeginInit();
            this.grbDailyVariation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDailyVariation)).BeginInit();
            this.grbMonthlyVariation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonthlyVariation)).BeginInit();
            this.grbHourlyVariationWeekend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHourlyVariationWeekend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHourlyVariationChecksum
            // 
            resources.ApplyResources(lblHourlyVariationChecksum, "lblHourlyVariationChecksum");
            lblHourlyVariationChecksum.Name = "lblHourlyVariationChecksum";
            // 
            // lblDailyVariationChecksum
            // 
            resources.ApplyResources(lblDailyVariationChecksum, "lblDailyVariation");
            lblDailyVariationChecksum.Name = "lblDailyVariation";
            // 
            // lblMonthlyVariationChecksum
            // 
            resources.ApplyResources(lblMonthlyVariationChecksum, "lblMonthlyVariation");
            lblMonthlyVariationChecksum.Name = "lblMonthlyVariation";
            // 
            // lblHourlyVariationWeekendChecksum
            // 
            resources.ApplyResources(lblHourlyVariationWeekendChecksum, "lblHourlyVariationWeekend");
            lblHourlyVariationWeekendChecksum.Name = "lblHourlyVariationWeekend";
            // 
            // lblStartDateTime
            // 
            resources.ApplyResources(lblStartDateTime, "lblStartDateTime");
            lblStartDateTime.Name = "lblStartDateTime";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnCopy);
            this.splitContainer1.Panel1.Controls.Add(this.btnRenameSelectedItem);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddItem);
            this.splitContainer1.Panel1.Controls.Add(this.btnDeleteSelectedItems);
            this.splitContainer1.Panel1.Controls.Add(this.ltbItems);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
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
            // btnRenameSelectedItem
            // 
            resources.ApplyResources(this.btnRenameSelectedItem, "btnRenameSelectedItem");
            this.btnRenameSelectedItem.ImageList = this.imageList;
            this.btnRenameSelectedItem.Name = "btnRenameSelectedItem";
            this.toolTip.SetToolTip(this.btnRenameSelectedItem, resources.GetString("btnRenameSelectedItem.ToolTip"));
            this.btnRenameSelectedItem.UseVisualStyleBackColor = true;
            // 
            // btnAddItem
            // 
            resources.ApplyResources(this.btnAddItem, "btnAddItem");
            this.btnAddItem.ImageList = this.imageList;
            this.btnAddItem.Name = "btnAddItem";
            this.toolTip.SetToolTip(this.btnAddItem, resources.GetString("btnAddItem.ToolTip"));
            this.btnAddItem.UseVisualStyleBackColor = true;
            // 
            // btnDeleteSelectedItems
            // 
            resources.ApplyResources(this.btnDeleteSelectedItems, "btnDeleteSelectedItems");
            this.btnDeleteSelectedItems.ImageList = this.imageList;
            this.btnDeleteSelectedItems.Name = "btnDeleteSelectedItems";
            this.toolTip.SetToolTip(this.btnDeleteSelectedItems, resources.GetString("btnDeleteSelectedItems.ToolTip"));
            this.btnDeleteSelectedItems.UseVisualStyleBackColor = true;
            // 
            // ltbItems
            // 
            resources.ApplyResources(this.ltbItems, "ltbItems");
            this.ltbItems.FormattingEnabled = true;
            this.ltbItems.Name = "ltbItems";
            this.ltbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ltbItems.Sorted = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.txtComment);
            this.splitContainer2.Panel1.Controls.Add(this.txtSelectedItemName);
            this.splitContainer2.Panel1.Controls.Add(this.lblSelectedItemComment);
            this.splitContainer2.Panel1.Controls.Add(this.lblSelectedItemName);
            this.splitContainer2.Panel1.Controls.Add(this.grbHourlyVariation);
            this.splitContainer2.Panel1.Controls.Add(this.grbDailyVariation);
            this.splitContainer2.Panel1.Controls.Add(this.grbMonthlyVariation);
            this.splitContainer2.Panel1.Controls.Add(this.grbHourlyVariationWeekend);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.chart);
            this.splitContainer2.Panel2.Controls.Add(this.dtpStart);
            this.splitContainer2.Panel2.Controls.Add(lblStartDateTime);
            this.splitContainer2.Panel2.Controls.Add(this.rbnYear);
            this.splitContainer2.Panel2.Controls.Add(this.rbnMonth);
            this.splitContainer2.Panel2.Controls.Add(this.rbnWeek);
            this.splitContainer2.Panel2.Controls.Add(this.rbnDay);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // txtSelectedItemName
            // 
            resources.ApplyResources(this.txtSelectedItemName, "txtSelectedItemName");
            this.txtSelectedItemName.Name = "txtSelectedItemName";
            this.txtSelectedItemName.ReadOnly = true;
            // 
            // lblSelectedItemComment
            // 
            resources.ApplyResources(this.lblSelectedItemComment, "lblSelectedItemComment");
            this.lblSelectedItemComment.Name = "lblSelectedItemComment";
            // 
            // lblSelectedItemName
            // 
            resources.ApplyResources(this.lblSelectedItemName, "lblSelectedItemName");
            this.lblSelectedItemName.Name = "lblSelectedItemName";
            // 
            // grbHourlyVariation
            // 
            resources.ApplyResources(this.grbHourlyVariation, "grbHourlyVariation");
            this.grbHourlyVariation.Controls.Add(this.txtHourlyVariationChecksum);
            this.grbHourlyVariation.Controls.Add(lblHourlyVariationChecksum);
            this.grbHourlyVariation.Controls.Add(this.chbHourlyVariation);
            this.grbHourlyVariation.Controls.Add(this.dgvHourlyVariation);
            this.grbHourlyVariation.Name = "grbHourlyVariation";
            this.grbHourlyVariation.TabStop = false;
            // 
            // txtHourlyVariationChecksum
            // 
            resources.ApplyResources(this.txtHourlyVariationChecksum, "txtHourlyVariationChecksum");
            this.txtHourlyVariationChecksum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHourlyVariationChecksum.CausesValidation = false;
            this.txtHourlyVariationChecksum.Name = "txtHourlyVariationChecksum";
            this.txtHourlyVariationChecksum.ReadOnly = true;
            // 
            // chbHourlyVariation
            // 
            resources.ApplyResources(this.chbHourlyVariation, "chbHourlyVariation");
            this.chbHourlyVariation.Name = "chbHourlyVariation";
            this.chbHourlyVariation.UseVisualStyleBackColor = true;
            this.chbHourlyVariation.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // dgvHourlyVariation
            // 
            this.dgvHourlyVariation.AllowUserToAddRows = false;
            this.dgvHourlyVariation.AllowUserToDeleteRows = false;
            this.dgvHourlyVariation.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvHourlyVariation.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dgvHourlyVariation, "dgvHourlyVariation");
            this.dgvHourlyVariation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHourlyVariation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnTime,
            this.clnFactor});
            this.dgvHourlyVariation.Name = "dgvHourlyVariation";
            this.dgvHourlyVariation.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.OldLace;
            this.dgvHourlyVariation.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvHourlyVariation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // clnTime
            // 
            this.clnTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clnTime, "clnTime");
            this.clnTime.Name = "clnTime";
            this.clnTime.ReadOnly = true;
            this.clnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clnFactor
            // 
            this.clnFactor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clnFactor, "clnFactor");
            this.clnFactor.Name = "clnFactor";
            this.clnFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grbDailyVariation
            // 
            resources.ApplyResources(this.grbDailyVariation, "grbDailyVariation");
            this.grbDailyVariation.Controls.Add(this.txtDailyVariationChecksum);
            this.grbDailyVariation.Controls.Add(lblDailyVariationChecksum);
            this.grbDailyVariation.Controls.Add(this.chbDailyVariation);
            this.grbDailyVariation.Controls.Add(this.dgvDailyVariation);
            this.grbDailyVariation.Name = "grbDailyVariation";
            this.grbDailyVariation.TabStop = false;
            // 
            // txtDailyVariationChecksum
            // 
            resources.ApplyResources(this.txtDailyVariationChecksum, "txtDailyVariationChecksum");
            this.txtDailyVariationChecksum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDailyVariationChecksum.CausesValidation = false;
            this.txtDailyVariationChecksum.Name = "txtDailyVariationChecksum";
            this.txtDailyVariationChecksum.ReadOnly = true;
            // 
            // chbDailyVariation
            // 
            resources.ApplyResources(this.chbDailyVariation, "chbDailyVariation");
            this.chbDailyVariation.Name = "chbDailyVariation";
            this.chbDailyVariation.UseVisualStyleBackColor = true;
            this.chbDailyVariation.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // dgvDailyVariation
            // 
            this.dgvDailyVariation.AllowUserToAddRows = false;
            this.dgvDailyVariation.AllowUserToDeleteRows = false;
            this.dgvDailyVariation.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvDailyVariation.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dgvDailyVariation, "dgvDailyVariation");
            this.dgvDailyVariation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDailyVariation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmDayOfWeek,
            this.dataGridViewTextBoxColumn3});
            this.dgvDailyVariation.Name = "dgvDailyVariation";
            this.dgvDailyVariation.RowHeadersVisible = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.OldLace;
            this.dgvDailyVariation.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvDailyVariation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // clmDayOfWeek
            // 
            this.clmDayOfWeek.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clmDayOfWeek, "clmDayOfWeek");
            this.clmDayOfWeek.Name = "clmDayOfWeek";
            this.clmDayOfWeek.ReadOnly = true;
            this.clmDayOfWeek.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grbMonthlyVariation
            // 
            resources.ApplyResources(this.grbMonthlyVariation, "grbMonthlyVariation");
            this.grbMonthlyVariation.Controls.Add(this.txtMonthlyVariationChecksum);
            this.grbMonthlyVariation.Controls.Add(lblMonthlyVariationChecksum);
            this.grbMonthlyVariation.Controls.Add(this.chbMonthlyVariation);
            this.grbMonthlyVariation.Controls.Add(this.dgvMonthlyVariation);
            this.grbMonthlyVariation.Name = "grbMonthlyVariation";
            this.grbMonthlyVariation.TabStop = false;
            // 
            // txtMonthlyVariationChecksum
            // 
            resources.ApplyResources(this.txtMonthlyVariationChecksum, "txtMonthlyVariationChecksum");
            this.txtMonthlyVariationChecksum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMonthlyVariationChecksum.CausesValidation = false;
            this.txtMonthlyVariationChecksum.Name = "txtMonthlyVariationChecksum";
            this.txtMonthlyVariationChecksum.ReadOnly = true;
            // 
            // chbMonthlyVariation
            // 
            resources.ApplyResources(this.chbMonthlyVariation, "chbMonthlyVariation");
            this.chbMonthlyVariation.Name = "chbMonthlyVariation";
            this.chbMonthlyVariation.UseVisualStyleBackColor = true;
            this.chbMonthlyVariation.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // dgvMonthlyVariation
            // 
            this.dgvMonthlyVariation.AllowUserToAddRows = false;
            this.dgvMonthlyVariation.AllowUserToDeleteRows = false;
            this.dgvMonthlyVariation.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvMonthlyVariation.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.dgvMonthlyVariation, "dgvMonthlyVariation");
            this.dgvMonthlyVariation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMonthlyVariation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clnMonth,
            this.dataGridViewTextBoxColumn4});
            this.dgvMonthlyVariation.Name = "dgvMonthlyVariation";
            this.dgvMonthlyVariation.RowHeadersVisible = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.OldLace;
            this.dgvMonthlyVariation.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvMonthlyVariation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // clnMonth
            // 
            this.clnMonth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clnMonth, "clnMonth");
            this.clnMonth.Name = "clnMonth";
            this.clnMonth.ReadOnly = true;
            this.clnMonth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grbHourlyVariationWeekend
            // 
            resources.ApplyResources(this.grbHourlyVariationWeekend, "grbHourlyVariationWeekend");
            this.grbHourlyVariationWeekend.Controls.Add(this.txtHourlyVariationWeekendChecksum);
            this.grbHourlyVariationWeekend.Controls.Add(lblHourlyVariationWeekendChecksum);
            this.grbHourlyVariationWeekend.Controls.Add(this.chbHourlyVariationWeekend);
            this.grbHourlyVariationWeekend.Controls.Add(this.dgvHourlyVariationWeekend);
            this.grbHourlyVariationWeekend.Name = "grbHourlyVariationWeekend";
            this.grbHourlyVariationWeekend.TabStop = false;
            // 
            // txtHourlyVariationWeekendChecksum
            // 
            resources.ApplyResources(this.txtHourlyVariationWeekendChecksum, "txtHourlyVariationWeekendChecksum");
            this.txtHourlyVariationWeekendChecksum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHourlyVariationWeekendChecksum.CausesValidation = false;
            this.txtHourlyVariationWeekendChecksum.Name = "txtHourlyVariationWeekendChecksum";
            this.txtHourlyVariationWeekendChecksum.ReadOnly = true;
            // 
            // chbHourlyVariationWeekend
            // 
            resources.ApplyResources(this.chbHourlyVariationWeekend, "chbHourlyVariationWeekend");
            this.chbHourlyVariationWeekend.Name = "chbHourlyVariationWeekend";
            this.chbHourlyVariationWeekend.UseVisualStyleBackColor = true;
            this.chbHourlyVariationWeekend.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // dgvHourlyVariationWeekend
            // 
            this.dgvHourlyVariationWeekend.AllowUserToAddRows = false;
            this.dgvHourlyVariationWeekend.AllowUserToDeleteRows = false;
            this.dgvHourlyVariationWeekend.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvHourlyVariationWeekend.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.dgvHourlyVariationWeekend, "dgvHourlyVariationWeekend");
            this.dgvHourlyVariationWeekend.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHourlyVariationWeekend.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dgvHourlyVariationWeekend.Name = "dgvHourlyVariationWeekend";
            this.dgvHourlyVariationWeekend.RowHeadersVisible = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.OldLace;
            this.dgvHourlyVariationWeekend.RowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvHourlyVariationWeekend.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // chart
            // 
            resources.ApplyResources(this.chart, "chart");
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chart.DrawPoints = true;
            this.chart.Name = "chart";
            // 
            // dtpStart
            // 
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ValueChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // rbnYear
            // 
            resources.ApplyResources(this.rbnYear, "rbnYear");
            this.rbnYear.Name = "rbnYear";
            this.rbnYear.TabStop = true;
            this.rbnYear.UseVisualStyleBackColor = true;
            this.rbnYear.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // rbnMonth
            // 
            resources.ApplyResources(this.rbnMonth, "rbnMonth");
            this.rbnMonth.Name = "rbnMonth";
            this.rbnMonth.TabStop = true;
            this.rbnMonth.UseVisualStyleBackColor = true;
            this.rbnMonth.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // rbnWeek
            // 
            resources.ApplyResources(this.rbnWeek, "rbnWeek");
            this.rbnWeek.Name = "rbnWeek";
            this.rbnWeek.TabStop = true;
            this.rbnWeek.UseVisualStyleBackColor = true;
            this.rbnWeek.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // rbnDay
            // 
            resources.ApplyResources(this.rbnDay, "rbnDay");
            this.rbnDay.Checked = true;
            this.rbnDay.Name = "rbnDay";
            this.rbnDay.TabStop = true;
            this.rbnDay.UseVisualStyleBackColor = true;
            this.rbnDay.CheckedChanged += new System.EventHandler(this.OnSampleInfluencingValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // He7DryWeatherFlowControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "He7DryWeatherFlowControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.grbHourlyVariation.ResumeLayout(false);
            this.grbHourlyVariation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHourlyVariation)).EndInit();
            this.grbDailyVariation.ResumeLayout(false);
            this.grbDailyVariation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDailyVariation)).EndInit();
            this.grbMonthlyVariation.ResumeLayout(false);
            this.grbMonthlyVariation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMonthlyVariation)).EndInit();
            this.grbHourlyVariationWeekend.ResumeLayout(false);
            this.grbHourlyVariationWeekend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHourlyVariationWeekend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Button btnDeleteSelectedItems;
        private System.Windows.Forms.ListBox ltbItems;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox grbHourlyVariation;
        private System.Windows.Forms.TextBox txtHourlyVariationChecksum;
        private System.Windows.Forms.CheckBox chbHourlyVariation;
        private System.Windows.Forms.DataGridView dgvHourlyVariation;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnFactor;
        private System.Windows.Forms.GroupBox grbDailyVariation;
        private System.Windows.Forms.TextBox txtDailyVariationChecksum;
        private System.Windows.Forms.CheckBox chbDailyVariation;
        private System.Windows.Forms.DataGridView dgvDailyVariation;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDayOfWeek;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.GroupBox grbMonthlyVariation;
        private System.Windows.Forms.TextBox txtMonthlyVariationChecksum;
        private System.Windows.Forms.CheckBox chbMonthlyVariation;
        private System.Windows.Forms.DataGridView dgvMonthlyVariation;
        private System.Windows.Forms.DataGridViewTextBoxColumn clnMonth;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.GroupBox grbHourlyVariationWeekend;
        private System.Windows.Forms.TextBox txtHourlyVariationWeekendChecksum;
        private System.Windows.Forms.CheckBox chbHourlyVariationWeekend;
        private System.Windows.Forms.DataGridView dgvHourlyVariationWeekend;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private GraphControls.Controls.TS.AdvancedTimeSeriesEditingChart chart;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.RadioButton rbnYear;
        private System.Windows.Forms.RadioButton rbnMonth;
        private System.Windows.Forms.RadioButton rbnWeek;
        private System.Windows.Forms.RadioButton rbnDay;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.TextBox txtSelectedItemName;
        private System.Windows.Forms.Label lblSelectedItemComment;
        private System.Windows.Forms.Label lblSelectedItemName;
        private System.Windows.Forms.Button btnRenameSelectedItem;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnCopy;
    }
}
