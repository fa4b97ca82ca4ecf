using System;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7
{
    partial class He7PointFlowSourceControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeParameterComboboxStrategies();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label lblSanitaryID;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7PointFlowSourceControl));
			System.Windows.Forms.Label lblInletId;
			System.Windows.Forms.Label lblStreet;
			System.Windows.Forms.Label lblHouseNumber;
			System.Windows.Forms.Label lblSource;
			System.Windows.Forms.Label lblFlowPattern;
			System.Windows.Forms.Label lblComment;
			System.Windows.Forms.Label lblMeasurementData;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			lblSanitaryID = new System.Windows.Forms.Label();
			this.txtPointSourceID = new FOG.Common.FOGTextControl(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnFindPointSource = new System.Windows.Forms.Button();
			this.chbLocked = new System.Windows.Forms.CheckBox();
			lblInletId = new System.Windows.Forms.Label();
			this.txtInletId = new System.Windows.Forms.TextBox();
			this.btnFindInletId = new System.Windows.Forms.Button();
			this.chbSelectInletId = new System.Windows.Forms.CheckBox();
			this.chkIndependentAssignment = new System.Windows.Forms.CheckBox();
			this.tabCtrlMain = new System.Windows.Forms.TabControl();
			this.tpLocation = new System.Windows.Forms.TabPage();
			this.btnDeleteConnection = new System.Windows.Forms.Button();
			this.btnEditStreet = new System.Windows.Forms.Button();
			this.txtHouseNumber = new FOG.Common.FOGTextControl(this.components);
			this.cmbStreet = new FOG.Common.FOGTableFieldControl(this.components);
			lblHouseNumber = new System.Windows.Forms.Label();
			lblStreet = new System.Windows.Forms.Label();
			this.tpSource = new System.Windows.Forms.TabPage();
			this.cmbMeasurementData = new FOG.Common.FOGTableFieldControl(this.components);
			this.btnEditMeasurementData = new System.Windows.Forms.Button();
			lblMeasurementData = new System.Windows.Forms.Label();
			this.lblInhabitantInfiltrationWaterUnit = new System.Windows.Forms.Label();
			this.pnlSourceDirect = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.nmInflowDirect = new FOG.Common.FogNumericControl(this.components);
			this.lblInflowDirect = new System.Windows.Forms.Label();
			this.lblSourceDirect = new System.Windows.Forms.Label();
			this.nmInfiltrationWater = new FOG.Common.FogNumericControl(this.components);
			this.lblInhabitantInfiltrationWater = new System.Windows.Forms.Label();
			this.pnlSourceInhabitants = new System.Windows.Forms.Panel();
			this.lblInhabitantsAverageHourlyUsageUnit = new System.Windows.Forms.Label();
			this.nmInhabitantsAverageHourlyUsage = new FOG.Common.FogNumericControl(this.components);
			this.lblInhabitantsAverageHourlyUsage = new System.Windows.Forms.Label();
			this.nmInhabitantWaterConsumption = new FOG.Common.FogNumericControl(this.components);
			this.lblInhabitantWaterConsumption = new System.Windows.Forms.Label();
			this.lblInhabitantWaterConsumptionUnit = new System.Windows.Forms.Label();
			this.nmInhabitants = new FOG.Common.FogNumericControl(this.components);
			this.lblInhabitants = new System.Windows.Forms.Label();
			this.lblSourceInhabitants = new System.Windows.Forms.Label();
			this.pnlSourceFreshWater = new System.Windows.Forms.Panel();
			this.lblFreshWaterDeductionUnit = new System.Windows.Forms.Label();
			this.lblFreshWaterAccountingPeriodUnit = new System.Windows.Forms.Label();
			this.nmFreshWaterDeduction = new FOG.Common.FogNumericControl(this.components);
			this.lblFreshWaterDeduction = new System.Windows.Forms.Label();
			this.nmFreshWaterAccountingPeriod = new FOG.Common.FogNumericControl(this.components);
			this.lblFreshWaterAccountingPeriod = new System.Windows.Forms.Label();
			this.lblFreshWaterConsumptionUnit = new System.Windows.Forms.Label();
			this.nmFreshWaterConsumption = new FOG.Common.FogNumericControl(this.components);
			this.lblFreshWaterConsumption = new System.Windows.Forms.Label();
			this.lblSourceFreshWater = new System.Windows.Forms.Label();
			this.lblInflowModelUnit = new System.Windows.Forms.Label();
			this.nmInflowModel = new FOG.Common.FogNumericControl(this.components);
			this.lblInflowModel = new System.Windows.Forms.Label();
			this.nmFactor = new FOG.Common.FogNumericControl(this.components);
			this.lblFactor = new System.Windows.Forms.Label();
			this.lblInflowInterimUnit = new System.Windows.Forms.Label();
			this.nmInflowInterim = new FOG.Common.FogNumericControl(this.components);
			this.lblInflowInterim = new System.Windows.Forms.Label();
			this.cmbFlowPattern = new FOG.Common.FOGTableFieldControl(this.components);
			this.btnEditFlowPatterns = new System.Windows.Forms.Button();
			lblFlowPattern = new System.Windows.Forms.Label();
			this.cmbSewageType = new FOG.Common.FOGDomainControl(this.components);
			this.lblSewageType = new System.Windows.Forms.Label();
			this.cmbSource = new FOG.Common.FOGDomainControl(this.components);
			lblSource = new System.Windows.Forms.Label();
			this.tpSubstance = new System.Windows.Forms.TabPage();
			this.dgvPollutants = new System.Windows.Forms.DataGridView();
			this.colPollutantName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colConcentration = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTimePattern = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnEditSubcatchment = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.btnEditInflowPattern = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.lblConstantInflowUnit = new System.Windows.Forms.Label();
			this.numConstantInflow = new FOG.Common.FogNumericControl(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.fogTableFieldControl1 = new FOG.Common.FOGTableFieldControl(this.components);
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.fogTableFieldControl2 = new FOG.Common.FOGTableFieldControl(this.components);
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			lblComment = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.tabCtrlMain.SuspendLayout();
			this.tpLocation.SuspendLayout();
			this.tpSource.SuspendLayout();
			this.pnlSourceDirect.SuspendLayout();
			this.pnlSourceInhabitants.SuspendLayout();
			this.pnlSourceFreshWater.SuspendLayout();
			this.tpSubstance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPollutants)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSanitaryID
			// 
			resources.ApplyResources(lblSanitaryID, "lblSanitaryID");
			lblSanitaryID.Name = "lblSanitaryID";
			// 
			// lblInletId
			// 
			resources.ApplyResources(lblInletId, "lblInletId");
			lblInletId.Name = "lblInletId";
			// 
			// lblStreet
			// 
			resources.ApplyResources(lblStreet, "lblStreet");
			lblStreet.Name = "lblStreet";
			// 
			// lblHouseNumber
			// 
			resources.ApplyResources(lblHouseNumber, "lblHouseNumber");
			lblHouseNumber.Name = "lblHouseNumber";
			// 
			// lblSource
			// 
			resources.ApplyResources(lblSource, "lblSource");
			lblSource.Name = "lblSource";
			// 
			// lblFlowPattern
			// 
			resources.ApplyResources(lblFlowPattern, "lblFlowPattern");
			lblFlowPattern.Name = "lblFlowPattern";
			// 
			// lblComment
			// 
			resources.ApplyResources(lblComment, "lblComment");
			lblComment.Name = "lblComment";
			// 
			// lblMeasurementData
			// 
			resources.ApplyResources(lblMeasurementData, "lblMeasurementData");
			lblMeasurementData.Name = "lblMeasurementData";
			// 
			// txtPointSourceID
			// 
			resources.ApplyResources(this.txtPointSourceID, "txtPointSourceID");
			this.txtPointSourceID.Editable = true;
			this.txtPointSourceID.Name = "txtPointSourceID";
			this.txtPointSourceID.Value = "";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "find.png");
			this.imageList1.Images.SetKeyName(1, "select.png");
			this.imageList1.Images.SetKeyName(2, "delete.png");
			// 
			// btnFindPointSource
			// 
			resources.ApplyResources(this.btnFindPointSource, "btnFindPointSource");
			this.btnFindPointSource.ImageList = this.imageList1;
			this.btnFindPointSource.Name = "btnFindPointSource";
			this.btnFindPointSource.UseVisualStyleBackColor = true;
			// 
			// chbLocked
			// 
			resources.ApplyResources(this.chbLocked, "chbLocked");
			this.chbLocked.Name = "chbLocked";
			this.chbLocked.UseVisualStyleBackColor = true;
			// 
			// txtInletId
			// 
			resources.ApplyResources(this.txtInletId, "txtInletId");
			this.txtInletId.Name = "txtInletId";
			// 
			// btnFindInletId
			// 
			resources.ApplyResources(this.btnFindInletId, "btnFindInletId");
			this.btnFindInletId.ImageList = this.imageList1;
			this.btnFindInletId.Name = "btnFindInletId";
			this.btnFindInletId.UseVisualStyleBackColor = true;
			// 
			// chbSelectInletId
			// 
			resources.ApplyResources(this.chbSelectInletId, "chbSelectInletId");
			this.chbSelectInletId.ImageList = this.imageList1;
			this.chbSelectInletId.Name = "chbSelectInletId";
			this.chbSelectInletId.UseVisualStyleBackColor = true;
			// 
			// chkIndependentAssignment
			// 
			resources.ApplyResources(this.chkIndependentAssignment, "chkIndependentAssignment");
			this.chkIndependentAssignment.Name = "chkIndependentAssignment";
			this.chkIndependentAssignment.UseVisualStyleBackColor = true;
			this.chkIndependentAssignment.CheckedChanged += new System.EventHandler(this.chkIndependentAssignment_CheckedChanged);
			// 
			// tabCtrlMain
			// 
			this.tabCtrlMain.Controls.Add(this.tpLocation);
			this.tabCtrlMain.Controls.Add(this.tpSource);
			this.tabCtrlMain.Controls.Add(this.tpSubstance);
			resources.ApplyResources(this.tabCtrlMain, "tabCtrlMain");
			this.tabCtrlMain.Name = "tabCtrlMain";
			this.tabCtrlMain.SelectedIndex = 0;
			// 
			// tpLocation
			// 
			this.tpLocation.Controls.Add(this.btnDeleteConnection);
			this.tpLocation.Controls.Add(this.btnEditStreet);
			this.tpLocation.Controls.Add(this.txtHouseNumber);
			this.tpLocation.Controls.Add(this.chkIndependentAssignment);
			this.tpLocation.Controls.Add(lblHouseNumber);
			this.tpLocation.Controls.Add(this.chbLocked);
			this.tpLocation.Controls.Add(lblStreet);
			this.tpLocation.Controls.Add(this.cmbStreet);
			this.tpLocation.Controls.Add(this.txtInletId);
			this.tpLocation.Controls.Add(this.chbSelectInletId);
			this.tpLocation.Controls.Add(this.btnFindInletId);
			this.tpLocation.Controls.Add(lblInletId);
			resources.ApplyResources(this.tpLocation, "tpLocation");
			this.tpLocation.Name = "tpLocation";
			this.tpLocation.UseVisualStyleBackColor = true;
			// 
			// btnDeleteConnection
			// 
			resources.ApplyResources(this.btnDeleteConnection, "btnDeleteConnection");
			this.btnDeleteConnection.ImageList = this.imageList1;
			this.btnDeleteConnection.Name = "btnDeleteConnection";
			this.btnDeleteConnection.UseVisualStyleBackColor = true;
			this.btnDeleteConnection.Click += new System.EventHandler(this.btnDeleteConnection_Click);
			// 
			// btnEditStreet
			// 
			resources.ApplyResources(this.btnEditStreet, "btnEditStreet");
			this.btnEditStreet.Name = "btnEditStreet";
			this.btnEditStreet.UseVisualStyleBackColor = true;
			// 
			// txtHouseNumber
			// 
			resources.ApplyResources(this.txtHouseNumber, "txtHouseNumber");
			this.txtHouseNumber.Editable = true;
			this.txtHouseNumber.Name = "txtHouseNumber";
			this.txtHouseNumber.Value = "";
			// 
			// cmbStreet
			// 
			this.cmbStreet.CanNullValue = true;
			this.cmbStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStreet.FormattingEnabled = true;
			resources.ApplyResources(this.cmbStreet, "cmbStreet");
			this.cmbStreet.Name = "cmbStreet";
			this.cmbStreet.Sorted = true;
			this.cmbStreet.UniqueValues = false;
			// 
			// tpSource
			// 
			this.tpSource.Controls.Add(this.cmbMeasurementData);
			this.tpSource.Controls.Add(this.btnEditMeasurementData);
			this.tpSource.Controls.Add(lblMeasurementData);
			this.tpSource.Controls.Add(this.lblInhabitantInfiltrationWaterUnit);
			this.tpSource.Controls.Add(this.pnlSourceDirect);
			this.tpSource.Controls.Add(this.lblSourceDirect);
			this.tpSource.Controls.Add(this.nmInfiltrationWater);
			this.tpSource.Controls.Add(this.lblInhabitantInfiltrationWater);
			this.tpSource.Controls.Add(this.pnlSourceInhabitants);
			this.tpSource.Controls.Add(this.lblSourceInhabitants);
			this.tpSource.Controls.Add(this.pnlSourceFreshWater);
			this.tpSource.Controls.Add(this.lblSourceFreshWater);
			this.tpSource.Controls.Add(this.lblInflowModelUnit);
			this.tpSource.Controls.Add(this.nmInflowModel);
			this.tpSource.Controls.Add(this.lblInflowModel);
			this.tpSource.Controls.Add(this.nmFactor);
			this.tpSource.Controls.Add(this.lblFactor);
			this.tpSource.Controls.Add(this.lblInflowInterimUnit);
			this.tpSource.Controls.Add(this.nmInflowInterim);
			this.tpSource.Controls.Add(this.lblInflowInterim);
			this.tpSource.Controls.Add(this.cmbFlowPattern);
			this.tpSource.Controls.Add(this.btnEditFlowPatterns);
			this.tpSource.Controls.Add(lblFlowPattern);
			this.tpSource.Controls.Add(this.cmbSewageType);
			this.tpSource.Controls.Add(this.lblSewageType);
			this.tpSource.Controls.Add(this.cmbSource);
			this.tpSource.Controls.Add(lblSource);
			resources.ApplyResources(this.tpSource, "tpSource");
			this.tpSource.Name = "tpSource";
			this.tpSource.UseVisualStyleBackColor = true;
			// 
			// cmbMeasurementData
			// 
			resources.ApplyResources(this.cmbMeasurementData, "cmbMeasurementData");
			this.cmbMeasurementData.CanNullValue = true;
			this.cmbMeasurementData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMeasurementData.FormattingEnabled = true;
			this.cmbMeasurementData.Name = "cmbMeasurementData";
			this.cmbMeasurementData.UniqueValues = false;
			// 
			// btnEditMeasurementData
			// 
			resources.ApplyResources(this.btnEditMeasurementData, "btnEditMeasurementData");
			this.btnEditMeasurementData.Name = "btnEditMeasurementData";
			this.btnEditMeasurementData.UseVisualStyleBackColor = true;
			this.btnEditMeasurementData.Click += new System.EventHandler(this.btnEditMeasurementData_Click);
			// 
			// lblInhabitantInfiltrationWaterUnit
			// 
			resources.ApplyResources(this.lblInhabitantInfiltrationWaterUnit, "lblInhabitantInfiltrationWaterUnit");
			this.lblInhabitantInfiltrationWaterUnit.Name = "lblInhabitantInfiltrationWaterUnit";
			// 
			// pnlSourceDirect
			// 
			this.pnlSourceDirect.Controls.Add(this.label10);
			this.pnlSourceDirect.Controls.Add(this.nmInflowDirect);
			this.pnlSourceDirect.Controls.Add(this.lblInflowDirect);
			resources.ApplyResources(this.pnlSourceDirect, "pnlSourceDirect");
			this.pnlSourceDirect.Name = "pnlSourceDirect";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// nmInflowDirect
			// 
			resources.ApplyResources(this.nmInflowDirect, "nmInflowDirect");
			this.nmInflowDirect.Max = 1000000D;
			this.nmInflowDirect.Min = -1000000D;
			this.nmInflowDirect.Name = "nmInflowDirect";
			this.nmInflowDirect.Precision = -1;
			this.nmInflowDirect.Value = null;
			// 
			// lblInflowDirect
			// 
			resources.ApplyResources(this.lblInflowDirect, "lblInflowDirect");
			this.lblInflowDirect.Name = "lblInflowDirect";
			// 
			// lblSourceDirect
			// 
			resources.ApplyResources(this.lblSourceDirect, "lblSourceDirect");
			this.lblSourceDirect.Name = "lblSourceDirect";
			// 
			// nmInfiltrationWater
			// 
			resources.ApplyResources(this.nmInfiltrationWater, "nmInfiltrationWater");
			this.nmInfiltrationWater.Max = 1000000D;
			this.nmInfiltrationWater.Min = -1000000D;
			this.nmInfiltrationWater.Name = "nmInfiltrationWater";
			this.nmInfiltrationWater.Precision = -1;
			this.nmInfiltrationWater.Value = null;
			// 
			// lblInhabitantInfiltrationWater
			// 
			resources.ApplyResources(this.lblInhabitantInfiltrationWater, "lblInhabitantInfiltrationWater");
			this.lblInhabitantInfiltrationWater.Name = "lblInhabitantInfiltrationWater";
			// 
			// pnlSourceInhabitants
			// 
			resources.ApplyResources(this.pnlSourceInhabitants, "pnlSourceInhabitants");
			this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantsAverageHourlyUsageUnit);
			this.pnlSourceInhabitants.Controls.Add(this.nmInhabitantsAverageHourlyUsage);
			this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantsAverageHourlyUsage);
			this.pnlSourceInhabitants.Controls.Add(this.nmInhabitantWaterConsumption);
			this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantWaterConsumption);
			this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantWaterConsumptionUnit);
			this.pnlSourceInhabitants.Controls.Add(this.nmInhabitants);
			this.pnlSourceInhabitants.Controls.Add(this.lblInhabitants);
			this.pnlSourceInhabitants.Name = "pnlSourceInhabitants";
			// 
			// lblInhabitantsAverageHourlyUsageUnit
			// 
			resources.ApplyResources(this.lblInhabitantsAverageHourlyUsageUnit, "lblInhabitantsAverageHourlyUsageUnit");
			this.lblInhabitantsAverageHourlyUsageUnit.Name = "lblInhabitantsAverageHourlyUsageUnit";
			// 
			// nmInhabitantsAverageHourlyUsage
			// 
			resources.ApplyResources(this.nmInhabitantsAverageHourlyUsage, "nmInhabitantsAverageHourlyUsage");
			this.nmInhabitantsAverageHourlyUsage.Max = 1000000D;
			this.nmInhabitantsAverageHourlyUsage.Min = -1000000D;
			this.nmInhabitantsAverageHourlyUsage.Name = "nmInhabitantsAverageHourlyUsage";
			this.nmInhabitantsAverageHourlyUsage.Precision = -1;
			this.nmInhabitantsAverageHourlyUsage.Value = null;
			// 
			// lblInhabitantsAverageHourlyUsage
			// 
			resources.ApplyResources(this.lblInhabitantsAverageHourlyUsage, "lblInhabitantsAverageHourlyUsage");
			this.lblInhabitantsAverageHourlyUsage.Name = "lblInhabitantsAverageHourlyUsage";
			// 
			// nmInhabitantWaterConsumption
			// 
			resources.ApplyResources(this.nmInhabitantWaterConsumption, "nmInhabitantWaterConsumption");
			this.nmInhabitantWaterConsumption.Max = 1000000D;
			this.nmInhabitantWaterConsumption.Min = -1000000D;
			this.nmInhabitantWaterConsumption.Name = "nmInhabitantWaterConsumption";
			this.nmInhabitantWaterConsumption.Precision = -1;
			this.nmInhabitantWaterConsumption.Value = null;
			// 
			// lblInhabitantWaterConsumption
			// 
			resources.ApplyResources(this.lblInhabitantWaterConsumption, "lblInhabitantWaterConsumption");
			this.lblInhabitantWaterConsumption.Name = "lblInhabitantWaterConsumption";
			// 
			// lblInhabitantWaterConsumptionUnit
			// 
			resources.ApplyResources(this.lblInhabitantWaterConsumptionUnit, "lblInhabitantWaterConsumptionUnit");
			this.lblInhabitantWaterConsumptionUnit.Name = "lblInhabitantWaterConsumptionUnit";
			// 
			// nmInhabitants
			// 
			resources.ApplyResources(this.nmInhabitants, "nmInhabitants");
			this.nmInhabitants.Max = 1000000D;
			this.nmInhabitants.Min = -1000000D;
			this.nmInhabitants.Name = "nmInhabitants";
			this.nmInhabitants.Precision = -1;
			this.nmInhabitants.Value = null;
			// 
			// lblInhabitants
			// 
			resources.ApplyResources(this.lblInhabitants, "lblInhabitants");
			this.lblInhabitants.Name = "lblInhabitants";
			// 
			// lblSourceInhabitants
			// 
			resources.ApplyResources(this.lblSourceInhabitants, "lblSourceInhabitants");
			this.lblSourceInhabitants.Name = "lblSourceInhabitants";
			// 
			// pnlSourceFreshWater
			// 
			resources.ApplyResources(this.pnlSourceFreshWater, "pnlSourceFreshWater");
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterDeductionUnit);
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterAccountingPeriodUnit);
			this.pnlSourceFreshWater.Controls.Add(this.nmFreshWaterDeduction);
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterDeduction);
			this.pnlSourceFreshWater.Controls.Add(this.nmFreshWaterAccountingPeriod);
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterAccountingPeriod);
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterConsumptionUnit);
			this.pnlSourceFreshWater.Controls.Add(this.nmFreshWaterConsumption);
			this.pnlSourceFreshWater.Controls.Add(this.lblFreshWaterConsumption);
			this.pnlSourceFreshWater.Name = "pnlSourceFreshWater";
			// 
			// lblFreshWaterDeductionUnit
			// 
			resources.ApplyResources(this.lblFreshWaterDeductionUnit, "lblFreshWaterDeductionUnit");
			this.lblFreshWaterDeductionUnit.Name = "lblFreshWaterDeductionUnit";
			// 
			// lblFreshWaterAccountingPeriodUnit
			// 
			resources.ApplyResources(this.lblFreshWaterAccountingPeriodUnit, "lblFreshWaterAccountingPeriodUnit");
			this.lblFreshWaterAccountingPeriodUnit.BackColor = System.Drawing.Color.Transparent;
			this.lblFreshWaterAccountingPeriodUnit.Name = "lblFreshWaterAccountingPeriodUnit";
			// 
			// nmFreshWaterDeduction
			// 
			resources.ApplyResources(this.nmFreshWaterDeduction, "nmFreshWaterDeduction");
			this.nmFreshWaterDeduction.Max = 1000000D;
			this.nmFreshWaterDeduction.Min = -1000000D;
			this.nmFreshWaterDeduction.Name = "nmFreshWaterDeduction";
			this.nmFreshWaterDeduction.Precision = -1;
			this.nmFreshWaterDeduction.Value = null;
			// 
			// lblFreshWaterDeduction
			// 
			resources.ApplyResources(this.lblFreshWaterDeduction, "lblFreshWaterDeduction");
			this.lblFreshWaterDeduction.Name = "lblFreshWaterDeduction";
			// 
			// nmFreshWaterAccountingPeriod
			// 
			this.nmFreshWaterAccountingPeriod.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
			resources.ApplyResources(this.nmFreshWaterAccountingPeriod, "nmFreshWaterAccountingPeriod");
			this.nmFreshWaterAccountingPeriod.Max = 2147483647;
			this.nmFreshWaterAccountingPeriod.Min = -2147483648;
			this.nmFreshWaterAccountingPeriod.Name = "nmFreshWaterAccountingPeriod";
			this.nmFreshWaterAccountingPeriod.Precision = -1;
			this.nmFreshWaterAccountingPeriod.Value = null;
			// 
			// lblFreshWaterAccountingPeriod
			// 
			resources.ApplyResources(this.lblFreshWaterAccountingPeriod, "lblFreshWaterAccountingPeriod");
			this.lblFreshWaterAccountingPeriod.Name = "lblFreshWaterAccountingPeriod";
			// 
			// lblFreshWaterConsumptionUnit
			// 
			resources.ApplyResources(this.lblFreshWaterConsumptionUnit, "lblFreshWaterConsumptionUnit");
			this.lblFreshWaterConsumptionUnit.Name = "lblFreshWaterConsumptionUnit";
			// 
			// nmFreshWaterConsumption
			// 
			resources.ApplyResources(this.nmFreshWaterConsumption, "nmFreshWaterConsumption");
			this.nmFreshWaterConsumption.Max = 1000000D;
			this.nmFreshWaterConsumption.Min = -1000000D;
			this.nmFreshWaterConsumption.Name = "nmFreshWaterConsumption";
			this.nmFreshWaterConsumption.Precision = -1;
			this.nmFreshWaterConsumption.Value = null;
			// 
			// lblFreshWaterConsumption
			// 
			resources.ApplyResources(this.lblFreshWaterConsumption, "lblFreshWaterConsumption");
			this.lblFreshWaterConsumption.Name = "lblFreshWaterConsumption";
			// 
			// lblSourceFreshWater
			// 
			resources.ApplyResources(this.lblSourceFreshWater, "lblSourceFreshWater");
			this.lblSourceFreshWater.Name = "lblSourceFreshWater";
			// 
			// lblInflowModelUnit
			// 
			resources.ApplyResources(this.lblInflowModelUnit, "lblInflowModelUnit");
			this.lblInflowModelUnit.Name = "lblInflowModelUnit";
			// 
			// nmInflowModel
			// 
			resources.ApplyResources(this.nmInflowModel, "nmInflowModel");
			this.nmInflowModel.Max = 1000000D;
			this.nmInflowModel.Min = -1000000D;
			this.nmInflowModel.Name = "nmInflowModel";
			this.nmInflowModel.Precision = -1;
			this.nmInflowModel.ReadOnly = true;
			this.nmInflowModel.Value = null;
			// 
			// lblInflowModel
			// 
			resources.ApplyResources(this.lblInflowModel, "lblInflowModel");
			this.lblInflowModel.Name = "lblInflowModel";
			// 
			// nmFactor
			// 
			resources.ApplyResources(this.nmFactor, "nmFactor");
			this.nmFactor.Max = 1000000D;
			this.nmFactor.Min = -1000000D;
			this.nmFactor.Name = "nmFactor";
			this.nmFactor.Precision = -1;
			this.nmFactor.Value = null;
			// 
			// lblFactor
			// 
			resources.ApplyResources(this.lblFactor, "lblFactor");
			this.lblFactor.Name = "lblFactor";
			// 
			// lblInflowInterimUnit
			// 
			resources.ApplyResources(this.lblInflowInterimUnit, "lblInflowInterimUnit");
			this.lblInflowInterimUnit.Name = "lblInflowInterimUnit";
			// 
			// nmInflowInterim
			// 
			resources.ApplyResources(this.nmInflowInterim, "nmInflowInterim");
			this.nmInflowInterim.Max = 1000000D;
			this.nmInflowInterim.Min = -1000000D;
			this.nmInflowInterim.Name = "nmInflowInterim";
			this.nmInflowInterim.Precision = -1;
			this.nmInflowInterim.ReadOnly = true;
			this.nmInflowInterim.Value = null;
			// 
			// lblInflowInterim
			// 
			resources.ApplyResources(this.lblInflowInterim, "lblInflowInterim");
			this.lblInflowInterim.Name = "lblInflowInterim";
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
			// cmbSewageType
			// 
			this.cmbSewageType.CanNullValue = false;
			this.cmbSewageType.Domain = null;
			this.cmbSewageType.DomainNamesFilter = null;
			this.cmbSewageType.DomainValuesFilter = null;
			this.cmbSewageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSewageType.FormattingEnabled = true;
			resources.ApplyResources(this.cmbSewageType, "cmbSewageType");
			this.cmbSewageType.MaxViewNames = 8;
			this.cmbSewageType.Name = "cmbSewageType";
			this.cmbSewageType.SelectedDomainIndex = -1;
			this.cmbSewageType.SelectedDomainName = null;
			this.cmbSewageType.SelectedDomainValue = null;
			this.cmbSewageType.SelectedIndexChanged += new System.EventHandler(this.cmbSewageType_SelectedIndexChanged);
			// 
			// lblSewageType
			// 
			resources.ApplyResources(this.lblSewageType, "lblSewageType");
			this.lblSewageType.Name = "lblSewageType";
			// 
			// cmbSource
			// 
			resources.ApplyResources(this.cmbSource, "cmbSource");
			this.cmbSource.CanNullValue = false;
			this.cmbSource.Domain = null;
			this.cmbSource.DomainNamesFilter = null;
			this.cmbSource.DomainValuesFilter = null;
			this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSource.FormattingEnabled = true;
			this.cmbSource.MaxViewNames = 8;
			this.cmbSource.Name = "cmbSource";
			this.cmbSource.SelectedDomainIndex = -1;
			this.cmbSource.SelectedDomainName = null;
			this.cmbSource.SelectedDomainValue = null;
			this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
			// 
			// tpSubstance
			// 
			this.tpSubstance.Controls.Add(this.dgvPollutants);
			resources.ApplyResources(this.tpSubstance, "tpSubstance");
			this.tpSubstance.Name = "tpSubstance";
			this.tpSubstance.UseVisualStyleBackColor = true;
			// 
			// dgvPollutants
			// 
			this.dgvPollutants.AllowUserToAddRows = false;
			this.dgvPollutants.AllowUserToDeleteRows = false;
			this.dgvPollutants.AllowUserToOrderColumns = true;
			this.dgvPollutants.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
			this.dgvPollutants.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.dgvPollutants, "dgvPollutants");
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvPollutants.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvPollutants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPollutants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPollutantName,
            this.colConcentration,
            this.colTimePattern,
            this.colComment});
			this.dgvPollutants.Name = "dgvPollutants";
			this.dgvPollutants.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.OldLace;
			this.dgvPollutants.RowsDefaultCellStyle = dataGridViewCellStyle3;
			// 
			// colPollutantName
			// 
			this.colPollutantName.FillWeight = 50F;
			this.colPollutantName.Frozen = true;
			resources.ApplyResources(this.colPollutantName, "colPollutantName");
			this.colPollutantName.Name = "colPollutantName";
			this.colPollutantName.ReadOnly = true;
			// 
			// colConcentration
			// 
			this.colConcentration.FillWeight = 80F;
			resources.ApplyResources(this.colConcentration, "colConcentration");
			this.colConcentration.Name = "colConcentration";
			// 
			// colTimePattern
			// 
			this.colTimePattern.FillWeight = 110F;
			resources.ApplyResources(this.colTimePattern, "colTimePattern");
			this.colTimePattern.Name = "colTimePattern";
			// 
			// colComment
			// 
			this.colComment.FillWeight = 120F;
			resources.ApplyResources(this.colComment, "colComment");
			this.colComment.Name = "colComment";
			// 
			// btnEditSubcatchment
			// 
			resources.ApplyResources(this.btnEditSubcatchment, "btnEditSubcatchment");
			this.btnEditSubcatchment.Name = "btnEditSubcatchment";
			this.btnEditSubcatchment.UseVisualStyleBackColor = true;
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// btnEditInflowPattern
			// 
			resources.ApplyResources(this.btnEditInflowPattern, "btnEditInflowPattern");
			this.btnEditInflowPattern.Name = "btnEditInflowPattern";
			this.btnEditInflowPattern.UseVisualStyleBackColor = true;
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// lblConstantInflowUnit
			// 
			resources.ApplyResources(this.lblConstantInflowUnit, "lblConstantInflowUnit");
			this.lblConstantInflowUnit.Name = "lblConstantInflowUnit";
			// 
			// numConstantInflow
			// 
			resources.ApplyResources(this.numConstantInflow, "numConstantInflow");
			this.numConstantInflow.Max = 1000000D;
			this.numConstantInflow.Min = -1000000D;
			this.numConstantInflow.Name = "numConstantInflow";
			this.numConstantInflow.Precision = -1;
			this.numConstantInflow.ReadOnly = true;
			this.numConstantInflow.Value = null;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// fogTableFieldControl1
			// 
			this.fogTableFieldControl1.CanNullValue = true;
			this.fogTableFieldControl1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fogTableFieldControl1.FormattingEnabled = true;
			this.fogTableFieldControl1.Items.AddRange(new object[] {
            resources.GetString("fogTableFieldControl1.Items"),
            resources.GetString("fogTableFieldControl1.Items1"),
            resources.GetString("fogTableFieldControl1.Items2"),
            resources.GetString("fogTableFieldControl1.Items3"),
            resources.GetString("fogTableFieldControl1.Items4"),
            resources.GetString("fogTableFieldControl1.Items5"),
            resources.GetString("fogTableFieldControl1.Items6"),
            resources.GetString("fogTableFieldControl1.Items7"),
            resources.GetString("fogTableFieldControl1.Items8"),
            resources.GetString("fogTableFieldControl1.Items9"),
            resources.GetString("fogTableFieldControl1.Items10"),
            resources.GetString("fogTableFieldControl1.Items11"),
            resources.GetString("fogTableFieldControl1.Items12"),
            resources.GetString("fogTableFieldControl1.Items13"),
            resources.GetString("fogTableFieldControl1.Items14"),
            resources.GetString("fogTableFieldControl1.Items15"),
            resources.GetString("fogTableFieldControl1.Items16"),
            resources.GetString("fogTableFieldControl1.Items17"),
            resources.GetString("fogTableFieldControl1.Items18"),
            resources.GetString("fogTableFieldControl1.Items19")});
			resources.ApplyResources(this.fogTableFieldControl1, "fogTableFieldControl1");
			this.fogTableFieldControl1.Name = "fogTableFieldControl1";
			this.fogTableFieldControl1.UniqueValues = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// fogTableFieldControl2
			// 
			this.fogTableFieldControl2.CanNullValue = true;
			this.fogTableFieldControl2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fogTableFieldControl2.FormattingEnabled = true;
			resources.ApplyResources(this.fogTableFieldControl2, "fogTableFieldControl2");
			this.fogTableFieldControl2.Name = "fogTableFieldControl2";
			this.fogTableFieldControl2.Sorted = true;
			this.fogTableFieldControl2.UniqueValues = false;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			resources.ApplyResources(this.txtComment, "txtComment");
			this.txtComment.Name = "txtComment";
			// 
			// He7PointFlowSourceControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.txtComment);
			this.Controls.Add(lblComment);
			this.Controls.Add(this.tabCtrlMain);
			this.Controls.Add(this.btnFindPointSource);
			this.Controls.Add(this.txtPointSourceID);
			this.Controls.Add(lblSanitaryID);
			this.Name = "He7PointFlowSourceControl";
			resources.ApplyResources(this, "$this");
			this.tabCtrlMain.ResumeLayout(false);
			this.tpLocation.ResumeLayout(false);
			this.tpLocation.PerformLayout();
			this.tpSource.ResumeLayout(false);
			this.tpSource.PerformLayout();
			this.pnlSourceDirect.ResumeLayout(false);
			this.pnlSourceDirect.PerformLayout();
			this.pnlSourceInhabitants.ResumeLayout(false);
			this.pnlSourceInhabitants.PerformLayout();
			this.pnlSourceFreshWater.ResumeLayout(false);
			this.pnlSourceFreshWater.PerformLayout();
			this.tpSubstance.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvPollutants)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private FOGTextControl txtPointSourceID;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnFindPointSource;
        private System.Windows.Forms.CheckBox chbLocked;
        protected System.Windows.Forms.TextBox txtInletId;
        protected System.Windows.Forms.Button btnFindInletId;
        protected System.Windows.Forms.CheckBox chbSelectInletId;
        protected System.Windows.Forms.CheckBox chkIndependentAssignment;
        private System.Windows.Forms.TabControl tabCtrlMain;
        private System.Windows.Forms.TabPage tpLocation;
        private System.Windows.Forms.TabPage tpSource;
        private System.Windows.Forms.TabPage tpSubstance;
        private FOGTextControl txtHouseNumber;
        private FOGTableFieldControl cmbStreet;
        protected FOGDomainControl cmbSource;
        private FOGDomainControl cmbSewageType;
        private System.Windows.Forms.Label lblSewageType;
        private System.Windows.Forms.Button btnEditFlowPatterns;
        protected FOGTableFieldControl cmbFlowPattern;
        private System.Windows.Forms.Label lblInflowInterimUnit;
        private FogNumericControl nmInflowInterim;
        private System.Windows.Forms.Label lblInflowInterim;
        private FogNumericControl nmFactor;
        private System.Windows.Forms.Label lblFactor;
        private System.Windows.Forms.Label lblInflowModelUnit;
        private FogNumericControl nmInflowModel;
        private System.Windows.Forms.Label lblInflowModel;
        private System.Windows.Forms.Button btnEditSubcatchment;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnEditInflowPattern;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblConstantInflowUnit;
        private FogNumericControl numConstantInflow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button2;
        private FOGTableFieldControl fogTableFieldControl1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private FOGTableFieldControl fogTableFieldControl2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblSourceFreshWater;
        private System.Windows.Forms.Panel pnlSourceFreshWater;
        private FogNumericControl nmFreshWaterDeduction;
        private System.Windows.Forms.Label lblFreshWaterDeduction;
        private FogNumericControl nmFreshWaterAccountingPeriod;
        private System.Windows.Forms.Label lblFreshWaterAccountingPeriod;
        private System.Windows.Forms.Label lblFreshWaterConsumptionUnit;
        private FogNumericControl nmFreshWaterConsumption;
        private System.Windows.Forms.Label lblFreshWaterConsumption;
        private System.Windows.Forms.Panel pnlSourceInhabitants;
        private FogNumericControl nmInfiltrationWater;
        private System.Windows.Forms.Label lblInhabitantInfiltrationWater;
        private FogNumericControl nmInhabitantsAverageHourlyUsage;
        private System.Windows.Forms.Label lblInhabitantsAverageHourlyUsage;
        private FogNumericControl nmInhabitantWaterConsumption;
        private System.Windows.Forms.Label lblInhabitantWaterConsumption;
        private System.Windows.Forms.Label lblInhabitantWaterConsumptionUnit;
        private FogNumericControl nmInhabitants;
        private System.Windows.Forms.Label lblInhabitants;
        private System.Windows.Forms.Label lblSourceInhabitants;
        private System.Windows.Forms.Label lblInhabitantInfiltrationWaterUnit;
        private System.Windows.Forms.Label lblInhabitantsAverageHourlyUsageUnit;
        private System.Windows.Forms.Button btnEditStreet;
        private System.Windows.Forms.DataGridView dgvPollutants;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPollutantName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConcentration;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTimePattern;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.Label lblFreshWaterAccountingPeriodUnit;
        private System.Windows.Forms.Label lblFreshWaterDeductionUnit;
        private System.Windows.Forms.Panel pnlSourceDirect;
        private System.Windows.Forms.Label label10;
        private FogNumericControl nmInflowDirect;
        private System.Windows.Forms.Label lblInflowDirect;
        private System.Windows.Forms.Label lblSourceDirect;
        private System.Windows.Forms.TextBox txtComment;
        protected System.Windows.Forms.Button btnDeleteConnection;
		protected FOGTableFieldControl cmbMeasurementData;
		private System.Windows.Forms.Button btnEditMeasurementData;
	}
}
