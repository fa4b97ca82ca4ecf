namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    partial class He7ExternalAreaControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblAreaID;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ExternalAreaControl));
            System.Windows.Forms.Label lblFlowPattern;
            System.Windows.Forms.Label lblRaingauge;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtAreaID = new FOG.Common.FOGTextControl(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnFindExternalArea = new System.Windows.Forms.Button();
            this.lblBaseDischargeRateUnit = new System.Windows.Forms.Label();
            this.nmBaseDischargeRate = new FOG.Common.FogNumericControl(this.components);
            this.lblBaseDischargeRate = new System.Windows.Forms.Label();
            this.cmbFlowPattern = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditFlowPatterns = new System.Windows.Forms.Button();
            this.cmbRaingauge = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditRaingauge = new System.Windows.Forms.Button();
            this.cmbCalculationMethod = new FOG.Common.FOGDomainControl(this.components);
            this.lblCalculationMethod = new System.Windows.Forms.Label();
            this.lblTotalAssignedAreaUnit = new System.Windows.Forms.Label();
            this.nmTotalAssignedArea = new FOG.Common.FogNumericControl(this.components);
            this.lblTotalAssignedArea = new System.Windows.Forms.Label();
            this.lblUnallocatedCnAreaUnit = new System.Windows.Forms.Label();
            this.nmUnallocatedCnArea = new FOG.Common.FogNumericControl(this.components);
            this.lblUnallocatedCnArea = new System.Windows.Forms.Label();
            this.dgvCnAreas = new System.Windows.Forms.DataGridView();
            this.colCn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpPosition = new System.Windows.Forms.TabPage();
            this.lbManhole = new System.Windows.Forms.Label();
            this.btnFindManhole = new System.Windows.Forms.Button();
            this.lblSlopeUnit = new System.Windows.Forms.Label();
            this.nmSlope = new FOG.Common.FogNumericControl(this.components);
            this.chkSelectManhole = new System.Windows.Forms.CheckBox();
            this.lblOrohydrographicFactor = new System.Windows.Forms.Label();
            this.lblSlope = new System.Windows.Forms.Label();
            this.txtManholeID = new System.Windows.Forms.TextBox();
            this.nmOrohydrographicFactor = new FOG.Common.FogNumericControl(this.components);
            this.lblLengthUnit = new System.Windows.Forms.Label();
            this.lblFromHeight = new System.Windows.Forms.Label();
            this.lblOrohydrographicFactorUnit = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.nmFromHeight = new FOG.Common.FogNumericControl(this.components);
            this.nmLength = new FOG.Common.FogNumericControl(this.components);
            this.lblToHeightUnit = new System.Windows.Forms.Label();
            this.lblFromHeightUnit = new System.Windows.Forms.Label();
            this.nmToHeight = new FOG.Common.FogNumericControl(this.components);
            this.lblToHeight = new System.Windows.Forms.Label();
            this.tpArea = new System.Windows.Forms.TabPage();
            lblAreaID = new System.Windows.Forms.Label();
            lblFlowPattern = new System.Windows.Forms.Label();
            lblRaingauge = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCnAreas)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpPosition.SuspendLayout();
            this.tpArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAreaID
            // 
            resources.ApplyResources(lblAreaID, "lblAreaID");
            lblAreaID.Name = "lblAreaID";
            // 
            // lblFlowPattern
            // 
            resources.ApplyResources(lblFlowPattern, "lblFlowPattern");
            lblFlowPattern.Name = "lblFlowPattern";
            // 
            // lblRaingauge
            // 
            resources.ApplyResources(lblRaingauge, "lblRaingauge");
            lblRaingauge.Name = "lblRaingauge";
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // txtAreaID
            // 
            resources.ApplyResources(this.txtAreaID, "txtAreaID");
            this.txtAreaID.Editable = true;
            this.txtAreaID.Name = "txtAreaID";
            this.txtAreaID.Value = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "select.png");
            // 
            // btnFindExternalArea
            // 
            resources.ApplyResources(this.btnFindExternalArea, "btnFindExternalArea");
            this.btnFindExternalArea.ImageList = this.imageList1;
            this.btnFindExternalArea.Name = "btnFindExternalArea";
            this.btnFindExternalArea.UseVisualStyleBackColor = true;
            // 
            // lblBaseDischargeRateUnit
            // 
            resources.ApplyResources(this.lblBaseDischargeRateUnit, "lblBaseDischargeRateUnit");
            this.lblBaseDischargeRateUnit.Name = "lblBaseDischargeRateUnit";
            // 
            // nmBaseDischargeRate
            // 
            resources.ApplyResources(this.nmBaseDischargeRate, "nmBaseDischargeRate");
            this.nmBaseDischargeRate.Max = 1000000D;
            this.nmBaseDischargeRate.Min = -1000000D;
            this.nmBaseDischargeRate.Name = "nmBaseDischargeRate";
            this.nmBaseDischargeRate.Precision = -1;
            this.nmBaseDischargeRate.Value = null;
            // 
            // lblBaseDischargeRate
            // 
            resources.ApplyResources(this.lblBaseDischargeRate, "lblBaseDischargeRate");
            this.lblBaseDischargeRate.Name = "lblBaseDischargeRate";
            // 
            // cmbFlowPattern
            // 
            resources.ApplyResources(this.cmbFlowPattern, "cmbFlowPattern");
            this.cmbFlowPattern.CanNullValue = true;
            this.cmbFlowPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlowPattern.FormattingEnabled = true;
            this.cmbFlowPattern.Name = "cmbFlowPattern";
            this.cmbFlowPattern.UniqueValues = false;
            // 
            // btnEditFlowPatterns
            // 
            resources.ApplyResources(this.btnEditFlowPatterns, "btnEditFlowPatterns");
            this.btnEditFlowPatterns.Name = "btnEditFlowPatterns";
            this.btnEditFlowPatterns.UseVisualStyleBackColor = true;
            // 
            // cmbRaingauge
            // 
            resources.ApplyResources(this.cmbRaingauge, "cmbRaingauge");
            this.cmbRaingauge.CanNullValue = true;
            this.cmbRaingauge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRaingauge.FormattingEnabled = true;
            this.cmbRaingauge.Name = "cmbRaingauge";
            this.cmbRaingauge.UniqueValues = false;
            // 
            // btnEditRaingauge
            // 
            resources.ApplyResources(this.btnEditRaingauge, "btnEditRaingauge");
            this.btnEditRaingauge.Name = "btnEditRaingauge";
            this.btnEditRaingauge.UseVisualStyleBackColor = true;
            // 
            // cmbCalculationMethod
            // 
            resources.ApplyResources(this.cmbCalculationMethod, "cmbCalculationMethod");
            this.cmbCalculationMethod.CanNullValue = false;
            this.cmbCalculationMethod.Domain = null;
            this.cmbCalculationMethod.DomainNamesFilter = null;
            this.cmbCalculationMethod.DomainValuesFilter = null;
            this.cmbCalculationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalculationMethod.FormattingEnabled = true;
            this.cmbCalculationMethod.MaxViewNames = 8;
            this.cmbCalculationMethod.Name = "cmbCalculationMethod";
            this.cmbCalculationMethod.SelectedDomainIndex = -1;
            this.cmbCalculationMethod.SelectedDomainName = null;
            this.cmbCalculationMethod.SelectedDomainValue = null;
            // 
            // lblCalculationMethod
            // 
            resources.ApplyResources(this.lblCalculationMethod, "lblCalculationMethod");
            this.lblCalculationMethod.Name = "lblCalculationMethod";
            // 
            // lblTotalAssignedAreaUnit
            // 
            resources.ApplyResources(this.lblTotalAssignedAreaUnit, "lblTotalAssignedAreaUnit");
            this.lblTotalAssignedAreaUnit.Name = "lblTotalAssignedAreaUnit";
            // 
            // nmTotalAssignedArea
            // 
            resources.ApplyResources(this.nmTotalAssignedArea, "nmTotalAssignedArea");
            this.nmTotalAssignedArea.Max = 1000000D;
            this.nmTotalAssignedArea.Min = -1000000D;
            this.nmTotalAssignedArea.Name = "nmTotalAssignedArea";
            this.nmTotalAssignedArea.Precision = 2;
            this.nmTotalAssignedArea.ReadOnly = true;
            this.nmTotalAssignedArea.Value = null;
            // 
            // lblTotalAssignedArea
            // 
            resources.ApplyResources(this.lblTotalAssignedArea, "lblTotalAssignedArea");
            this.lblTotalAssignedArea.Name = "lblTotalAssignedArea";
            // 
            // lblUnallocatedCnAreaUnit
            // 
            resources.ApplyResources(this.lblUnallocatedCnAreaUnit, "lblUnallocatedCnAreaUnit");
            this.lblUnallocatedCnAreaUnit.Name = "lblUnallocatedCnAreaUnit";
            // 
            // nmUnallocatedCnArea
            // 
            resources.ApplyResources(this.nmUnallocatedCnArea, "nmUnallocatedCnArea");
            this.nmUnallocatedCnArea.Max = 1000000D;
            this.nmUnallocatedCnArea.Min = -1000000D;
            this.nmUnallocatedCnArea.Name = "nmUnallocatedCnArea";
            this.nmUnallocatedCnArea.Precision = 2;
            this.nmUnallocatedCnArea.ReadOnly = true;
            this.nmUnallocatedCnArea.Value = null;
            // 
            // lblUnallocatedCnArea
            // 
            resources.ApplyResources(this.lblUnallocatedCnArea, "lblUnallocatedCnArea");
            this.lblUnallocatedCnArea.Name = "lblUnallocatedCnArea";
            // 
            // dgvCnAreas
            // 
            resources.ApplyResources(this.dgvCnAreas, "dgvCnAreas");
            this.dgvCnAreas.AllowUserToAddRows = false;
            this.dgvCnAreas.AllowUserToDeleteRows = false;
            this.dgvCnAreas.AllowUserToOrderColumns = true;
            this.dgvCnAreas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvCnAreas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCnAreas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCnAreas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCnAreas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCn,
            this.colArea});
            this.dgvCnAreas.Name = "dgvCnAreas";
            this.dgvCnAreas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.OldLace;
            this.dgvCnAreas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCnAreas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colCn
            // 
            this.colCn.FillWeight = 40F;
            resources.ApplyResources(this.colCn, "colCn");
            this.colCn.MaxInputLength = 4;
            this.colCn.Name = "colCn";
            // 
            // colArea
            // 
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.colArea.DefaultCellStyle = dataGridViewCellStyle4;
            this.colArea.FillWeight = 70F;
            resources.ApplyResources(this.colArea, "colArea");
            this.colArea.Name = "colArea";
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
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ImageList = this.imageList;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            resources.ApplyResources(this.txtRemark, "txtRemark");
            this.txtRemark.Name = "txtRemark";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpPosition);
            this.tabControl.Controls.Add(this.tpArea);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpPosition
            // 
            resources.ApplyResources(this.tpPosition, "tpPosition");
            this.tpPosition.Controls.Add(this.lbManhole);
            this.tpPosition.Controls.Add(this.btnFindManhole);
            this.tpPosition.Controls.Add(this.lblSlopeUnit);
            this.tpPosition.Controls.Add(this.nmSlope);
            this.tpPosition.Controls.Add(this.chkSelectManhole);
            this.tpPosition.Controls.Add(this.lblOrohydrographicFactor);
            this.tpPosition.Controls.Add(this.lblSlope);
            this.tpPosition.Controls.Add(this.txtManholeID);
            this.tpPosition.Controls.Add(this.nmOrohydrographicFactor);
            this.tpPosition.Controls.Add(this.lblLengthUnit);
            this.tpPosition.Controls.Add(this.lblFromHeight);
            this.tpPosition.Controls.Add(this.lblOrohydrographicFactorUnit);
            this.tpPosition.Controls.Add(this.lblLength);
            this.tpPosition.Controls.Add(this.nmFromHeight);
            this.tpPosition.Controls.Add(this.nmLength);
            this.tpPosition.Controls.Add(this.lblToHeightUnit);
            this.tpPosition.Controls.Add(this.lblFromHeightUnit);
            this.tpPosition.Controls.Add(this.nmToHeight);
            this.tpPosition.Controls.Add(this.lblToHeight);
            this.tpPosition.Name = "tpPosition";
            this.tpPosition.UseVisualStyleBackColor = true;
            // 
            // lbManhole
            // 
            resources.ApplyResources(this.lbManhole, "lbManhole");
            this.lbManhole.Name = "lbManhole";
            // 
            // btnFindManhole
            // 
            resources.ApplyResources(this.btnFindManhole, "btnFindManhole");
            this.btnFindManhole.ImageList = this.imageList1;
            this.btnFindManhole.Name = "btnFindManhole";
            this.btnFindManhole.UseVisualStyleBackColor = true;
            // 
            // lblSlopeUnit
            // 
            resources.ApplyResources(this.lblSlopeUnit, "lblSlopeUnit");
            this.lblSlopeUnit.Name = "lblSlopeUnit";
            // 
            // nmSlope
            // 
            resources.ApplyResources(this.nmSlope, "nmSlope");
            this.nmSlope.Max = 1000000D;
            this.nmSlope.Min = -1000000D;
            this.nmSlope.Name = "nmSlope";
            this.nmSlope.Precision = -1;
            this.nmSlope.ReadOnly = true;
            this.nmSlope.Value = null;
            // 
            // chkSelectManhole
            // 
            resources.ApplyResources(this.chkSelectManhole, "chkSelectManhole");
            this.chkSelectManhole.ImageList = this.imageList1;
            this.chkSelectManhole.Name = "chkSelectManhole";
            this.chkSelectManhole.UseVisualStyleBackColor = true;
            // 
            // lblOrohydrographicFactor
            // 
            resources.ApplyResources(this.lblOrohydrographicFactor, "lblOrohydrographicFactor");
            this.lblOrohydrographicFactor.Name = "lblOrohydrographicFactor";
            // 
            // lblSlope
            // 
            resources.ApplyResources(this.lblSlope, "lblSlope");
            this.lblSlope.Name = "lblSlope";
            // 
            // txtManholeID
            // 
            resources.ApplyResources(this.txtManholeID, "txtManholeID");
            this.txtManholeID.Name = "txtManholeID";
            // 
            // nmOrohydrographicFactor
            // 
            resources.ApplyResources(this.nmOrohydrographicFactor, "nmOrohydrographicFactor");
            this.nmOrohydrographicFactor.Max = 1000000D;
            this.nmOrohydrographicFactor.Min = -1000000D;
            this.nmOrohydrographicFactor.Name = "nmOrohydrographicFactor";
            this.nmOrohydrographicFactor.Precision = -1;
            this.nmOrohydrographicFactor.ReadOnly = true;
            this.nmOrohydrographicFactor.Value = null;
            // 
            // lblLengthUnit
            // 
            resources.ApplyResources(this.lblLengthUnit, "lblLengthUnit");
            this.lblLengthUnit.Name = "lblLengthUnit";
            // 
            // lblFromHeight
            // 
            resources.ApplyResources(this.lblFromHeight, "lblFromHeight");
            this.lblFromHeight.Name = "lblFromHeight";
            // 
            // lblOrohydrographicFactorUnit
            // 
            resources.ApplyResources(this.lblOrohydrographicFactorUnit, "lblOrohydrographicFactorUnit");
            this.lblOrohydrographicFactorUnit.Name = "lblOrohydrographicFactorUnit";
            // 
            // lblLength
            // 
            resources.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            // 
            // nmFromHeight
            // 
            resources.ApplyResources(this.nmFromHeight, "nmFromHeight");
            this.nmFromHeight.Max = 1000000D;
            this.nmFromHeight.Min = -1000000D;
            this.nmFromHeight.Name = "nmFromHeight";
            this.nmFromHeight.Precision = -1;
            this.nmFromHeight.Value = null;
            // 
            // nmLength
            // 
            resources.ApplyResources(this.nmLength, "nmLength");
            this.nmLength.Max = 1000000D;
            this.nmLength.Min = -1000000D;
            this.nmLength.Name = "nmLength";
            this.nmLength.Precision = -1;
            this.nmLength.Value = null;
            // 
            // lblToHeightUnit
            // 
            resources.ApplyResources(this.lblToHeightUnit, "lblToHeightUnit");
            this.lblToHeightUnit.Name = "lblToHeightUnit";
            // 
            // lblFromHeightUnit
            // 
            resources.ApplyResources(this.lblFromHeightUnit, "lblFromHeightUnit");
            this.lblFromHeightUnit.Name = "lblFromHeightUnit";
            // 
            // nmToHeight
            // 
            resources.ApplyResources(this.nmToHeight, "nmToHeight");
            this.nmToHeight.Max = 1000000D;
            this.nmToHeight.Min = -1000000D;
            this.nmToHeight.Name = "nmToHeight";
            this.nmToHeight.Precision = -1;
            this.nmToHeight.Value = null;
            // 
            // lblToHeight
            // 
            resources.ApplyResources(this.lblToHeight, "lblToHeight");
            this.lblToHeight.Name = "lblToHeight";
            // 
            // tpArea
            // 
            resources.ApplyResources(this.tpArea, "tpArea");
            this.tpArea.Controls.Add(this.nmBaseDischargeRate);
            this.tpArea.Controls.Add(this.lblBaseDischargeRate);
            this.tpArea.Controls.Add(this.lblBaseDischargeRateUnit);
            this.tpArea.Controls.Add(this.btnDelete);
            this.tpArea.Controls.Add(lblFlowPattern);
            this.tpArea.Controls.Add(this.btnAdd);
            this.tpArea.Controls.Add(this.btnEditFlowPatterns);
            this.tpArea.Controls.Add(this.dgvCnAreas);
            this.tpArea.Controls.Add(this.cmbFlowPattern);
            this.tpArea.Controls.Add(this.lblUnallocatedCnAreaUnit);
            this.tpArea.Controls.Add(lblRaingauge);
            this.tpArea.Controls.Add(this.nmUnallocatedCnArea);
            this.tpArea.Controls.Add(this.btnEditRaingauge);
            this.tpArea.Controls.Add(this.lblUnallocatedCnArea);
            this.tpArea.Controls.Add(this.cmbRaingauge);
            this.tpArea.Controls.Add(this.lblTotalAssignedAreaUnit);
            this.tpArea.Controls.Add(this.lblCalculationMethod);
            this.tpArea.Controls.Add(this.nmTotalAssignedArea);
            this.tpArea.Controls.Add(this.cmbCalculationMethod);
            this.tpArea.Controls.Add(this.lblTotalAssignedArea);
            this.tpArea.Name = "tpArea";
            this.tpArea.UseVisualStyleBackColor = true;
            // 
            // He7ExternalAreaControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnFindExternalArea);
            this.Controls.Add(this.txtAreaID);
            this.Controls.Add(lblAreaID);
            this.Name = "He7ExternalAreaControl";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCnAreas)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpPosition.ResumeLayout(false);
            this.tpPosition.PerformLayout();
            this.tpArea.ResumeLayout(false);
            this.tpArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FOG.Common.FOGTextControl txtAreaID;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnFindExternalArea;
        private System.Windows.Forms.Label lblBaseDischargeRateUnit;
        private FOG.Common.FogNumericControl nmBaseDischargeRate;
        private System.Windows.Forms.Label lblBaseDischargeRate;
        protected FOG.Common.FOGTableFieldControl cmbFlowPattern;
        private System.Windows.Forms.Button btnEditFlowPatterns;
        protected FOG.Common.FOGTableFieldControl cmbRaingauge;
        private System.Windows.Forms.Button btnEditRaingauge;
        private FOG.Common.FOGDomainControl cmbCalculationMethod;
        private System.Windows.Forms.Label lblCalculationMethod;
        private System.Windows.Forms.Label lblTotalAssignedAreaUnit;
        private FOG.Common.FogNumericControl nmTotalAssignedArea;
        private System.Windows.Forms.Label lblTotalAssignedArea;
        private System.Windows.Forms.Label lblUnallocatedCnAreaUnit;
        private FOG.Common.FogNumericControl nmUnallocatedCnArea;
        private System.Windows.Forms.Label lblUnallocatedCnArea;
        private System.Windows.Forms.DataGridView dgvCnAreas;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArea;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpPosition;
        private System.Windows.Forms.TabPage tpArea;
        private System.Windows.Forms.Label lbManhole;
        private System.Windows.Forms.Button btnFindManhole;
        private System.Windows.Forms.Label lblSlopeUnit;
        private FOG.Common.FogNumericControl nmSlope;
        private System.Windows.Forms.CheckBox chkSelectManhole;
        private System.Windows.Forms.Label lblOrohydrographicFactor;
        private System.Windows.Forms.Label lblSlope;
        private System.Windows.Forms.TextBox txtManholeID;
        private FOG.Common.FogNumericControl nmOrohydrographicFactor;
        private System.Windows.Forms.Label lblLengthUnit;
        private System.Windows.Forms.Label lblFromHeight;
        private System.Windows.Forms.Label lblOrohydrographicFactorUnit;
        private System.Windows.Forms.Label lblLength;
        private FOG.Common.FogNumericControl nmFromHeight;
        private FOG.Common.FogNumericControl nmLength;
        private System.Windows.Forms.Label lblToHeightUnit;
        private System.Windows.Forms.Label lblFromHeightUnit;
        private FOG.Common.FogNumericControl nmToHeight;
        private System.Windows.Forms.Label lblToHeight;
    }
}
