namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    partial class He7RunoffParametersControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7RunoffParametersControl));
            System.Windows.Forms.Label lblName;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label lblSoilType;
            System.Windows.Forms.Label lblDepressionStorageStartUnit;
            System.Windows.Forms.Label lblWettingStorageUnit;
            System.Windows.Forms.Label lblDepressionStorageStart;
            System.Windows.Forms.Label lblWettingStorageStart;
            System.Windows.Forms.Label lblStartEndUnit;
            System.Windows.Forms.Label lblPermanentLoss;
            System.Windows.Forms.Label lblRunoffCoefficientEndUnit;
            System.Windows.Forms.Label lblRunoffCoefficientStartUnit;
            System.Windows.Forms.Label lblRunoffCoefficientEnd;
            System.Windows.Forms.Label lblRunoffCoefficientStart;
            System.Windows.Forms.Label lblDepressionLossesUnit;
            System.Windows.Forms.Label lblWettingLossesUnit;
            System.Windows.Forms.Label lblDepressionLosses;
            System.Windows.Forms.Label lblWettingLosses;
            System.Windows.Forms.Label lbFactorStorageCoefficientMin;
            System.Windows.Forms.Label lbFactorStorageCoefficientMax;
            System.Windows.Forms.Label lbTypicalRainfallIntensity;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbItems = new System.Windows.Forms.ListBox();
            this.txtRunoffParametersName = new FOG.Common.FOGTextControl(this.components);
            this.tabRunoffParameters = new System.Windows.Forms.TabControl();
            this.tpgRunoffParameters = new System.Windows.Forms.TabPage();
            this.numDesignRainYield = new FOG.Common.FogNumericControl(this.components);
            this.gbExpert = new System.Windows.Forms.GroupBox();
            this.nmStorageCoefficientMax = new FOG.Common.FogNumericControl(this.components);
            this.nmStorageCoefficientMin = new FOG.Common.FogNumericControl(this.components);
            this.nmCharactericticRainfallIntensity = new FOG.Common.FogNumericControl(this.components);
            this.chbConstantStorageCoefficient = new System.Windows.Forms.CheckBox();
            this.cmbSoilType = new FOG.Common.Controls.FogIdEnumerationComboBox();
            this.chbInterceptionUsage = new System.Windows.Forms.CheckBox();
            this.grbStart = new System.Windows.Forms.GroupBox();
            this.numDepressionStorageStart = new FOG.Common.FogNumericControl(this.components);
            this.numWettingStorageStart = new FOG.Common.FogNumericControl(this.components);
            this.grbAbflusswirksameflaeche = new System.Windows.Forms.GroupBox();
            this.numPermanentLoss = new FOG.Common.FogNumericControl(this.components);
            this.numRunoffCoefficientEnd = new FOG.Common.FogNumericControl(this.components);
            this.numRunoffCoefficientStart = new FOG.Common.FogNumericControl(this.components);
            this.grbLosses = new System.Windows.Forms.GroupBox();
            this.numDepressionLosses = new FOG.Common.FogNumericControl(this.components);
            this.numWettingLosses = new FOG.Common.FogNumericControl(this.components);
            this.domAreaType = new FOG.Common.FOGDomainControl(this.components);
            this.lblAreaType = new System.Windows.Forms.Label();
            this.tpgPollutants = new System.Windows.Forms.TabPage();
            this.dgvPollutants = new System.Windows.Forms.DataGridView();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.colPollutantName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRainwaterConcentration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRainwaterConcentrationCat1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRainwaterConcentrationCat2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRainwaterConcentrationCat3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAcculumationRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErosionRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaxPollutantLoadPotential = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartPollutantLoadPotential = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPollutantErosion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblName = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            lblSoilType = new System.Windows.Forms.Label();
            lblDepressionStorageStartUnit = new System.Windows.Forms.Label();
            lblWettingStorageUnit = new System.Windows.Forms.Label();
            lblDepressionStorageStart = new System.Windows.Forms.Label();
            lblWettingStorageStart = new System.Windows.Forms.Label();
            lblStartEndUnit = new System.Windows.Forms.Label();
            lblPermanentLoss = new System.Windows.Forms.Label();
            lblRunoffCoefficientEndUnit = new System.Windows.Forms.Label();
            lblRunoffCoefficientStartUnit = new System.Windows.Forms.Label();
            lblRunoffCoefficientEnd = new System.Windows.Forms.Label();
            lblRunoffCoefficientStart = new System.Windows.Forms.Label();
            lblDepressionLossesUnit = new System.Windows.Forms.Label();
            lblWettingLossesUnit = new System.Windows.Forms.Label();
            lblDepressionLosses = new System.Windows.Forms.Label();
            lblWettingLosses = new System.Windows.Forms.Label();
            lbFactorStorageCoefficientMin = new System.Windows.Forms.Label();
            lbFactorStorageCoefficientMax = new System.Windows.Forms.Label();
            lbTypicalRainfallIntensity = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.tabRunoffParameters.SuspendLayout();
            this.tpgRunoffParameters.SuspendLayout();
            this.gbExpert.SuspendLayout();
            this.grbStart.SuspendLayout();
            this.grbAbflusswirksameflaeche.SuspendLayout();
            this.grbLosses.SuspendLayout();
            this.tpgPollutants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPollutants)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            this.toolTip.SetToolTip(lblComment, resources.GetString("lblComment.ToolTip"));
            // 
            // lblSoilType
            // 
            resources.ApplyResources(lblSoilType, "lblSoilType");
            lblSoilType.Name = "lblSoilType";
            this.toolTip.SetToolTip(lblSoilType, resources.GetString("lblSoilType.ToolTip"));
            // 
            // lblDepressionStorageStartUnit
            // 
            resources.ApplyResources(lblDepressionStorageStartUnit, "lblDepressionStorageStartUnit");
            lblDepressionStorageStartUnit.Name = "lblDepressionStorageStartUnit";
            this.toolTip.SetToolTip(lblDepressionStorageStartUnit, resources.GetString("lblDepressionStorageStartUnit.ToolTip"));
            // 
            // lblWettingStorageUnit
            // 
            resources.ApplyResources(lblWettingStorageUnit, "lblWettingStorageUnit");
            lblWettingStorageUnit.Name = "lblWettingStorageUnit";
            this.toolTip.SetToolTip(lblWettingStorageUnit, resources.GetString("lblWettingStorageUnit.ToolTip"));
            // 
            // lblDepressionStorageStart
            // 
            resources.ApplyResources(lblDepressionStorageStart, "lblDepressionStorageStart");
            lblDepressionStorageStart.Name = "lblDepressionStorageStart";
            this.toolTip.SetToolTip(lblDepressionStorageStart, resources.GetString("lblDepressionStorageStart.ToolTip"));
            // 
            // lblWettingStorageStart
            // 
            resources.ApplyResources(lblWettingStorageStart, "lblWettingStorageStart");
            lblWettingStorageStart.Name = "lblWettingStorageStart";
            this.toolTip.SetToolTip(lblWettingStorageStart, resources.GetString("lblWettingStorageStart.ToolTip"));
            // 
            // lblStartEndUnit
            // 
            resources.ApplyResources(lblStartEndUnit, "lblStartEndUnit");
            lblStartEndUnit.Name = "lblStartEndUnit";
            this.toolTip.SetToolTip(lblStartEndUnit, resources.GetString("lblStartEndUnit.ToolTip"));
            // 
            // lblPermanentLoss
            // 
            resources.ApplyResources(lblPermanentLoss, "lblPermanentLoss");
            lblPermanentLoss.Name = "lblPermanentLoss";
            this.toolTip.SetToolTip(lblPermanentLoss, resources.GetString("lblPermanentLoss.ToolTip"));
            // 
            // lblRunoffCoefficientEndUnit
            // 
            resources.ApplyResources(lblRunoffCoefficientEndUnit, "lblRunoffCoefficientEndUnit");
            lblRunoffCoefficientEndUnit.Name = "lblRunoffCoefficientEndUnit";
            this.toolTip.SetToolTip(lblRunoffCoefficientEndUnit, resources.GetString("lblRunoffCoefficientEndUnit.ToolTip"));
            // 
            // lblRunoffCoefficientStartUnit
            // 
            resources.ApplyResources(lblRunoffCoefficientStartUnit, "lblRunoffCoefficientStartUnit");
            lblRunoffCoefficientStartUnit.Name = "lblRunoffCoefficientStartUnit";
            this.toolTip.SetToolTip(lblRunoffCoefficientStartUnit, resources.GetString("lblRunoffCoefficientStartUnit.ToolTip"));
            // 
            // lblRunoffCoefficientEnd
            // 
            resources.ApplyResources(lblRunoffCoefficientEnd, "lblRunoffCoefficientEnd");
            lblRunoffCoefficientEnd.Name = "lblRunoffCoefficientEnd";
            this.toolTip.SetToolTip(lblRunoffCoefficientEnd, resources.GetString("lblRunoffCoefficientEnd.ToolTip"));
            // 
            // lblRunoffCoefficientStart
            // 
            resources.ApplyResources(lblRunoffCoefficientStart, "lblRunoffCoefficientStart");
            lblRunoffCoefficientStart.Name = "lblRunoffCoefficientStart";
            this.toolTip.SetToolTip(lblRunoffCoefficientStart, resources.GetString("lblRunoffCoefficientStart.ToolTip"));
            // 
            // lblDepressionLossesUnit
            // 
            resources.ApplyResources(lblDepressionLossesUnit, "lblDepressionLossesUnit");
            lblDepressionLossesUnit.Name = "lblDepressionLossesUnit";
            this.toolTip.SetToolTip(lblDepressionLossesUnit, resources.GetString("lblDepressionLossesUnit.ToolTip"));
            // 
            // lblWettingLossesUnit
            // 
            resources.ApplyResources(lblWettingLossesUnit, "lblWettingLossesUnit");
            lblWettingLossesUnit.Name = "lblWettingLossesUnit";
            this.toolTip.SetToolTip(lblWettingLossesUnit, resources.GetString("lblWettingLossesUnit.ToolTip"));
            // 
            // lblDepressionLosses
            // 
            resources.ApplyResources(lblDepressionLosses, "lblDepressionLosses");
            lblDepressionLosses.Name = "lblDepressionLosses";
            this.toolTip.SetToolTip(lblDepressionLosses, resources.GetString("lblDepressionLosses.ToolTip"));
            // 
            // lblWettingLosses
            // 
            resources.ApplyResources(lblWettingLosses, "lblWettingLosses");
            lblWettingLosses.Name = "lblWettingLosses";
            this.toolTip.SetToolTip(lblWettingLosses, resources.GetString("lblWettingLosses.ToolTip"));
            // 
            // lbFactorStorageCoefficientMin
            // 
            resources.ApplyResources(lbFactorStorageCoefficientMin, "lbFactorStorageCoefficientMin");
            lbFactorStorageCoefficientMin.Name = "lbFactorStorageCoefficientMin";
            this.toolTip.SetToolTip(lbFactorStorageCoefficientMin, resources.GetString("lbFactorStorageCoefficientMin.ToolTip"));
            // 
            // lbFactorStorageCoefficientMax
            // 
            resources.ApplyResources(lbFactorStorageCoefficientMax, "lbFactorStorageCoefficientMax");
            lbFactorStorageCoefficientMax.Name = "lbFactorStorageCoefficientMax";
            this.toolTip.SetToolTip(lbFactorStorageCoefficientMax, resources.GetString("lbFactorStorageCoefficientMax.ToolTip"));
            // 
            // lbTypicalRainfallIntensity
            // 
            resources.ApplyResources(lbTypicalRainfallIntensity, "lbTypicalRainfallIntensity");
            lbTypicalRainfallIntensity.Name = "lbTypicalRainfallIntensity";
            this.toolTip.SetToolTip(lbTypicalRainfallIntensity, resources.GetString("lbTypicalRainfallIntensity.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            this.toolTip.SetToolTip(label5, resources.GetString("label5.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            this.toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            this.toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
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
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
            // 
            // txtRunoffParametersName
            // 
            resources.ApplyResources(this.txtRunoffParametersName, "txtRunoffParametersName");
            this.txtRunoffParametersName.Editable = false;
            this.txtRunoffParametersName.Name = "txtRunoffParametersName";
            this.txtRunoffParametersName.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtRunoffParametersName, resources.GetString("txtRunoffParametersName.ToolTip"));
            this.txtRunoffParametersName.Value = "";
            // 
            // tabRunoffParameters
            // 
            resources.ApplyResources(this.tabRunoffParameters, "tabRunoffParameters");
            this.tabRunoffParameters.Controls.Add(this.tpgRunoffParameters);
            this.tabRunoffParameters.Controls.Add(this.tpgPollutants);
            this.tabRunoffParameters.Name = "tabRunoffParameters";
            this.tabRunoffParameters.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabRunoffParameters, resources.GetString("tabRunoffParameters.ToolTip"));
            // 
            // tpgRunoffParameters
            // 
            resources.ApplyResources(this.tpgRunoffParameters, "tpgRunoffParameters");
            this.tpgRunoffParameters.Controls.Add(label3);
            this.tpgRunoffParameters.Controls.Add(this.numDesignRainYield);
            this.tpgRunoffParameters.Controls.Add(label2);
            this.tpgRunoffParameters.Controls.Add(this.gbExpert);
            this.tpgRunoffParameters.Controls.Add(this.cmbSoilType);
            this.tpgRunoffParameters.Controls.Add(this.chbInterceptionUsage);
            this.tpgRunoffParameters.Controls.Add(lblSoilType);
            this.tpgRunoffParameters.Controls.Add(this.grbStart);
            this.tpgRunoffParameters.Controls.Add(this.grbAbflusswirksameflaeche);
            this.tpgRunoffParameters.Controls.Add(this.grbLosses);
            this.tpgRunoffParameters.Controls.Add(this.domAreaType);
            this.tpgRunoffParameters.Controls.Add(this.lblAreaType);
            this.tpgRunoffParameters.Name = "tpgRunoffParameters";
            this.toolTip.SetToolTip(this.tpgRunoffParameters, resources.GetString("tpgRunoffParameters.ToolTip"));
            this.tpgRunoffParameters.UseVisualStyleBackColor = true;
            // 
            // numDesignRainYield
            // 
            resources.ApplyResources(this.numDesignRainYield, "numDesignRainYield");
            this.numDesignRainYield.Max = 1000000D;
            this.numDesignRainYield.Min = -1000000D;
            this.numDesignRainYield.Name = "numDesignRainYield";
            this.numDesignRainYield.Precision = -1;
            this.toolTip.SetToolTip(this.numDesignRainYield, resources.GetString("numDesignRainYield.ToolTip"));
            this.numDesignRainYield.Value = null;
            // 
            // gbExpert
            // 
            resources.ApplyResources(this.gbExpert, "gbExpert");
            this.gbExpert.Controls.Add(label5);
            this.gbExpert.Controls.Add(lbTypicalRainfallIntensity);
            this.gbExpert.Controls.Add(lbFactorStorageCoefficientMax);
            this.gbExpert.Controls.Add(lbFactorStorageCoefficientMin);
            this.gbExpert.Controls.Add(this.label1);
            this.gbExpert.Controls.Add(this.nmStorageCoefficientMax);
            this.gbExpert.Controls.Add(this.nmStorageCoefficientMin);
            this.gbExpert.Controls.Add(this.nmCharactericticRainfallIntensity);
            this.gbExpert.Controls.Add(this.chbConstantStorageCoefficient);
            this.gbExpert.Name = "gbExpert";
            this.gbExpert.TabStop = false;
            this.toolTip.SetToolTip(this.gbExpert, resources.GetString("gbExpert.ToolTip"));
            // 
            // nmStorageCoefficientMax
            // 
            resources.ApplyResources(this.nmStorageCoefficientMax, "nmStorageCoefficientMax");
            this.nmStorageCoefficientMax.Max = 1000000D;
            this.nmStorageCoefficientMax.Min = -1000000D;
            this.nmStorageCoefficientMax.Name = "nmStorageCoefficientMax";
            this.nmStorageCoefficientMax.Precision = -1;
            this.toolTip.SetToolTip(this.nmStorageCoefficientMax, resources.GetString("nmStorageCoefficientMax.ToolTip"));
            this.nmStorageCoefficientMax.Value = null;
            // 
            // nmStorageCoefficientMin
            // 
            resources.ApplyResources(this.nmStorageCoefficientMin, "nmStorageCoefficientMin");
            this.nmStorageCoefficientMin.Max = 1000000D;
            this.nmStorageCoefficientMin.Min = -1000000D;
            this.nmStorageCoefficientMin.Name = "nmStorageCoefficientMin";
            this.nmStorageCoefficientMin.Precision = -1;
            this.toolTip.SetToolTip(this.nmStorageCoefficientMin, resources.GetString("nmStorageCoefficientMin.ToolTip"));
            this.nmStorageCoefficientMin.Value = null;
            // 
            // nmCharactericticRainfallIntensity
            // 
            resources.ApplyResources(this.nmCharactericticRainfallIntensity, "nmCharactericticRainfallIntensity");
            this.nmCharactericticRainfallIntensity.Max = 1000000D;
            this.nmCharactericticRainfallIntensity.Min = -1000000D;
            this.nmCharactericticRainfallIntensity.Name = "nmCharactericticRainfallIntensity";
            this.nmCharactericticRainfallIntensity.Precision = -1;
            this.toolTip.SetToolTip(this.nmCharactericticRainfallIntensity, resources.GetString("nmCharactericticRainfallIntensity.ToolTip"));
            this.nmCharactericticRainfallIntensity.Value = null;
            // 
            // chbConstantStorageCoefficient
            // 
            resources.ApplyResources(this.chbConstantStorageCoefficient, "chbConstantStorageCoefficient");
            this.chbConstantStorageCoefficient.Name = "chbConstantStorageCoefficient";
            this.toolTip.SetToolTip(this.chbConstantStorageCoefficient, resources.GetString("chbConstantStorageCoefficient.ToolTip"));
            this.chbConstantStorageCoefficient.UseVisualStyleBackColor = true;
            this.chbConstantStorageCoefficient.CheckedChanged += new System.EventHandler(this.chbConstantStorageCoefficient_CheckedChanged);
            // 
            // cmbSoilType
            // 
            resources.ApplyResources(this.cmbSoilType, "cmbSoilType");
            this.cmbSoilType.CanNullValue = true;
            this.cmbSoilType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoilType.FormattingEnabled = true;
            this.cmbSoilType.Ids = null;
            this.cmbSoilType.Name = "cmbSoilType";
            this.cmbSoilType.NullValue = "<null>";
            this.toolTip.SetToolTip(this.cmbSoilType, resources.GetString("cmbSoilType.ToolTip"));
            // 
            // chbInterceptionUsage
            // 
            resources.ApplyResources(this.chbInterceptionUsage, "chbInterceptionUsage");
            this.chbInterceptionUsage.Name = "chbInterceptionUsage";
            this.toolTip.SetToolTip(this.chbInterceptionUsage, resources.GetString("chbInterceptionUsage.ToolTip"));
            this.chbInterceptionUsage.UseVisualStyleBackColor = true;
            // 
            // grbStart
            // 
            resources.ApplyResources(this.grbStart, "grbStart");
            this.grbStart.Controls.Add(lblDepressionStorageStartUnit);
            this.grbStart.Controls.Add(lblWettingStorageUnit);
            this.grbStart.Controls.Add(this.numDepressionStorageStart);
            this.grbStart.Controls.Add(lblDepressionStorageStart);
            this.grbStart.Controls.Add(this.numWettingStorageStart);
            this.grbStart.Controls.Add(lblWettingStorageStart);
            this.grbStart.Name = "grbStart";
            this.grbStart.TabStop = false;
            this.toolTip.SetToolTip(this.grbStart, resources.GetString("grbStart.ToolTip"));
            // 
            // numDepressionStorageStart
            // 
            resources.ApplyResources(this.numDepressionStorageStart, "numDepressionStorageStart");
            this.numDepressionStorageStart.Max = 1000000D;
            this.numDepressionStorageStart.Min = -1000000D;
            this.numDepressionStorageStart.Name = "numDepressionStorageStart";
            this.numDepressionStorageStart.Precision = -1;
            this.toolTip.SetToolTip(this.numDepressionStorageStart, resources.GetString("numDepressionStorageStart.ToolTip"));
            this.numDepressionStorageStart.Value = null;
            // 
            // numWettingStorageStart
            // 
            resources.ApplyResources(this.numWettingStorageStart, "numWettingStorageStart");
            this.numWettingStorageStart.Max = 1000000D;
            this.numWettingStorageStart.Min = -1000000D;
            this.numWettingStorageStart.Name = "numWettingStorageStart";
            this.numWettingStorageStart.Precision = -1;
            this.toolTip.SetToolTip(this.numWettingStorageStart, resources.GetString("numWettingStorageStart.ToolTip"));
            this.numWettingStorageStart.Value = null;
            // 
            // grbAbflusswirksameflaeche
            // 
            resources.ApplyResources(this.grbAbflusswirksameflaeche, "grbAbflusswirksameflaeche");
            this.grbAbflusswirksameflaeche.Controls.Add(lblStartEndUnit);
            this.grbAbflusswirksameflaeche.Controls.Add(this.numPermanentLoss);
            this.grbAbflusswirksameflaeche.Controls.Add(lblPermanentLoss);
            this.grbAbflusswirksameflaeche.Controls.Add(lblRunoffCoefficientEndUnit);
            this.grbAbflusswirksameflaeche.Controls.Add(lblRunoffCoefficientStartUnit);
            this.grbAbflusswirksameflaeche.Controls.Add(this.numRunoffCoefficientEnd);
            this.grbAbflusswirksameflaeche.Controls.Add(lblRunoffCoefficientEnd);
            this.grbAbflusswirksameflaeche.Controls.Add(this.numRunoffCoefficientStart);
            this.grbAbflusswirksameflaeche.Controls.Add(lblRunoffCoefficientStart);
            this.grbAbflusswirksameflaeche.Name = "grbAbflusswirksameflaeche";
            this.grbAbflusswirksameflaeche.TabStop = false;
            this.toolTip.SetToolTip(this.grbAbflusswirksameflaeche, resources.GetString("grbAbflusswirksameflaeche.ToolTip"));
            // 
            // numPermanentLoss
            // 
            resources.ApplyResources(this.numPermanentLoss, "numPermanentLoss");
            this.numPermanentLoss.Max = 1000000D;
            this.numPermanentLoss.Min = -1000000D;
            this.numPermanentLoss.Name = "numPermanentLoss";
            this.numPermanentLoss.Precision = -1;
            this.numPermanentLoss.ReadOnly = true;
            this.toolTip.SetToolTip(this.numPermanentLoss, resources.GetString("numPermanentLoss.ToolTip"));
            this.numPermanentLoss.Value = null;
            // 
            // numRunoffCoefficientEnd
            // 
            resources.ApplyResources(this.numRunoffCoefficientEnd, "numRunoffCoefficientEnd");
            this.numRunoffCoefficientEnd.Max = 1000000D;
            this.numRunoffCoefficientEnd.Min = -1000000D;
            this.numRunoffCoefficientEnd.Name = "numRunoffCoefficientEnd";
            this.numRunoffCoefficientEnd.Precision = -1;
            this.toolTip.SetToolTip(this.numRunoffCoefficientEnd, resources.GetString("numRunoffCoefficientEnd.ToolTip"));
            this.numRunoffCoefficientEnd.Value = null;
            // 
            // numRunoffCoefficientStart
            // 
            resources.ApplyResources(this.numRunoffCoefficientStart, "numRunoffCoefficientStart");
            this.numRunoffCoefficientStart.Max = 1000000D;
            this.numRunoffCoefficientStart.Min = -1000000D;
            this.numRunoffCoefficientStart.Name = "numRunoffCoefficientStart";
            this.numRunoffCoefficientStart.Precision = -1;
            this.toolTip.SetToolTip(this.numRunoffCoefficientStart, resources.GetString("numRunoffCoefficientStart.ToolTip"));
            this.numRunoffCoefficientStart.Value = null;
            // 
            // grbLosses
            // 
            resources.ApplyResources(this.grbLosses, "grbLosses");
            this.grbLosses.Controls.Add(lblDepressionLossesUnit);
            this.grbLosses.Controls.Add(lblWettingLossesUnit);
            this.grbLosses.Controls.Add(this.numDepressionLosses);
            this.grbLosses.Controls.Add(lblDepressionLosses);
            this.grbLosses.Controls.Add(this.numWettingLosses);
            this.grbLosses.Controls.Add(lblWettingLosses);
            this.grbLosses.Name = "grbLosses";
            this.grbLosses.TabStop = false;
            this.toolTip.SetToolTip(this.grbLosses, resources.GetString("grbLosses.ToolTip"));
            // 
            // numDepressionLosses
            // 
            resources.ApplyResources(this.numDepressionLosses, "numDepressionLosses");
            this.numDepressionLosses.Max = 1000000D;
            this.numDepressionLosses.Min = -1000000D;
            this.numDepressionLosses.Name = "numDepressionLosses";
            this.numDepressionLosses.Precision = -1;
            this.toolTip.SetToolTip(this.numDepressionLosses, resources.GetString("numDepressionLosses.ToolTip"));
            this.numDepressionLosses.Value = null;
            // 
            // numWettingLosses
            // 
            resources.ApplyResources(this.numWettingLosses, "numWettingLosses");
            this.numWettingLosses.Max = 1000000D;
            this.numWettingLosses.Min = -1000000D;
            this.numWettingLosses.Name = "numWettingLosses";
            this.numWettingLosses.Precision = -1;
            this.toolTip.SetToolTip(this.numWettingLosses, resources.GetString("numWettingLosses.ToolTip"));
            this.numWettingLosses.Value = null;
            // 
            // domAreaType
            // 
            resources.ApplyResources(this.domAreaType, "domAreaType");
            this.domAreaType.CanNullValue = false;
            this.domAreaType.Domain = null;
            this.domAreaType.DomainNamesFilter = null;
            this.domAreaType.DomainValuesFilter = null;
            this.domAreaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.domAreaType.FormattingEnabled = true;
            this.domAreaType.Items.AddRange(new object[] {
            resources.GetString("domAreaType.Items"),
            resources.GetString("domAreaType.Items1"),
            resources.GetString("domAreaType.Items2"),
            resources.GetString("domAreaType.Items3"),
            resources.GetString("domAreaType.Items4"),
            resources.GetString("domAreaType.Items5"),
            resources.GetString("domAreaType.Items6"),
            resources.GetString("domAreaType.Items7"),
            resources.GetString("domAreaType.Items8"),
            resources.GetString("domAreaType.Items9"),
            resources.GetString("domAreaType.Items10"),
            resources.GetString("domAreaType.Items11"),
            resources.GetString("domAreaType.Items12"),
            resources.GetString("domAreaType.Items13"),
            resources.GetString("domAreaType.Items14"),
            resources.GetString("domAreaType.Items15"),
            resources.GetString("domAreaType.Items16"),
            resources.GetString("domAreaType.Items17"),
            resources.GetString("domAreaType.Items18"),
            resources.GetString("domAreaType.Items19"),
            resources.GetString("domAreaType.Items20"),
            resources.GetString("domAreaType.Items21"),
            resources.GetString("domAreaType.Items22"),
            resources.GetString("domAreaType.Items23"),
            resources.GetString("domAreaType.Items24"),
            resources.GetString("domAreaType.Items25"),
            resources.GetString("domAreaType.Items26"),
            resources.GetString("domAreaType.Items27"),
            resources.GetString("domAreaType.Items28"),
            resources.GetString("domAreaType.Items29"),
            resources.GetString("domAreaType.Items30"),
            resources.GetString("domAreaType.Items31"),
            resources.GetString("domAreaType.Items32"),
            resources.GetString("domAreaType.Items33"),
            resources.GetString("domAreaType.Items34"),
            resources.GetString("domAreaType.Items35"),
            resources.GetString("domAreaType.Items36"),
            resources.GetString("domAreaType.Items37"),
            resources.GetString("domAreaType.Items38"),
            resources.GetString("domAreaType.Items39"),
            resources.GetString("domAreaType.Items40"),
            resources.GetString("domAreaType.Items41"),
            resources.GetString("domAreaType.Items42")});
            this.domAreaType.MaxViewNames = 8;
            this.domAreaType.Name = "domAreaType";
            this.domAreaType.SelectedDomainIndex = -1;
            this.domAreaType.SelectedDomainName = null;
            this.domAreaType.SelectedDomainValue = null;
            this.toolTip.SetToolTip(this.domAreaType, resources.GetString("domAreaType.ToolTip"));
            // 
            // lblAreaType
            // 
            resources.ApplyResources(this.lblAreaType, "lblAreaType");
            this.lblAreaType.Name = "lblAreaType";
            this.toolTip.SetToolTip(this.lblAreaType, resources.GetString("lblAreaType.ToolTip"));
            // 
            // tpgPollutants
            // 
            resources.ApplyResources(this.tpgPollutants, "tpgPollutants");
            this.tpgPollutants.Controls.Add(this.dgvPollutants);
            this.tpgPollutants.Name = "tpgPollutants";
            this.toolTip.SetToolTip(this.tpgPollutants, resources.GetString("tpgPollutants.ToolTip"));
            this.tpgPollutants.UseVisualStyleBackColor = true;
            // 
            // dgvPollutants
            // 
            resources.ApplyResources(this.dgvPollutants, "dgvPollutants");
            this.dgvPollutants.AllowUserToAddRows = false;
            this.dgvPollutants.AllowUserToDeleteRows = false;
            this.dgvPollutants.AllowUserToOrderColumns = true;
            this.dgvPollutants.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvPollutants.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPollutants.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvPollutants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPollutants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPollutantName,
            this.colRainwaterConcentration,
            this.colRainwaterConcentrationCat1,
            this.colRainwaterConcentrationCat2,
            this.colRainwaterConcentrationCat3,
            this.colAcculumationRate,
            this.colErosionRate,
            this.colMaxPollutantLoadPotential,
            this.colStartPollutantLoadPotential,
            this.colPollutantErosion});
            this.dgvPollutants.Name = "dgvPollutants";
            rowsStyle.BackColor = System.Drawing.Color.OldLace;
            this.dgvPollutants.RowsDefaultCellStyle = rowsStyle;
            this.toolTip.SetToolTip(this.dgvPollutants, resources.GetString("dgvPollutants.ToolTip"));
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            this.toolTip.SetToolTip(this.txtComment, resources.GetString("txtComment.ToolTip"));
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // colPollutantName
            // 
            this.colPollutantName.DataPropertyName = "adfadf";
            resources.ApplyResources(this.colPollutantName, "colPollutantName");
            this.colPollutantName.Name = "colPollutantName";
            this.colPollutantName.ReadOnly = true;
            // 
            // colRainwaterConcentration
            // 
            resources.ApplyResources(this.colRainwaterConcentration, "colRainwaterConcentration");
            this.colRainwaterConcentration.Name = "colRainwaterConcentration";
            // 
            // colRainwaterConcentrationCat1
            // 
            resources.ApplyResources(this.colRainwaterConcentrationCat1, "colRainwaterConcentrationCat1");
            this.colRainwaterConcentrationCat1.Name = "colRainwaterConcentrationCat1";
            // 
            // colRainwaterConcentrationCat2
            // 
            resources.ApplyResources(this.colRainwaterConcentrationCat2, "colRainwaterConcentrationCat2");
            this.colRainwaterConcentrationCat2.Name = "colRainwaterConcentrationCat2";
            // 
            // colRainwaterConcentrationCat3
            // 
            resources.ApplyResources(this.colRainwaterConcentrationCat3, "colRainwaterConcentrationCat3");
            this.colRainwaterConcentrationCat3.Name = "colRainwaterConcentrationCat3";
            // 
            // colAcculumationRate
            // 
            resources.ApplyResources(this.colAcculumationRate, "colAcculumationRate");
            this.colAcculumationRate.Name = "colAcculumationRate";
            // 
            // colErosionRate
            // 
            resources.ApplyResources(this.colErosionRate, "colErosionRate");
            this.colErosionRate.Name = "colErosionRate";
            // 
            // colMaxPollutantLoadPotential
            // 
            resources.ApplyResources(this.colMaxPollutantLoadPotential, "colMaxPollutantLoadPotential");
            this.colMaxPollutantLoadPotential.Name = "colMaxPollutantLoadPotential";
            // 
            // colStartPollutantLoadPotential
            // 
            resources.ApplyResources(this.colStartPollutantLoadPotential, "colStartPollutantLoadPotential");
            this.colStartPollutantLoadPotential.Name = "colStartPollutantLoadPotential";
            // 
            // colPollutantErosion
            // 
            resources.ApplyResources(this.colPollutantErosion, "colPollutantErosion");
            this.colPollutantErosion.Name = "colPollutantErosion";
            // 
            // He7RunoffParametersControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.tabRunoffParameters);
            this.Controls.Add(lblName);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.txtRunoffParametersName);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Name = "He7RunoffParametersControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabRunoffParameters.ResumeLayout(false);
            this.tpgRunoffParameters.ResumeLayout(false);
            this.tpgRunoffParameters.PerformLayout();
            this.gbExpert.ResumeLayout(false);
            this.gbExpert.PerformLayout();
            this.grbStart.ResumeLayout(false);
            this.grbStart.PerformLayout();
            this.grbAbflusswirksameflaeche.ResumeLayout(false);
            this.grbAbflusswirksameflaeche.PerformLayout();
            this.grbLosses.ResumeLayout(false);
            this.grbLosses.PerformLayout();
            this.tpgPollutants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPollutants)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbItems;
        private FOG.Common.FOGTextControl txtRunoffParametersName;
        private System.Windows.Forms.TabControl tabRunoffParameters;
        private System.Windows.Forms.TabPage tpgRunoffParameters;
        private System.Windows.Forms.CheckBox chbInterceptionUsage;
        private System.Windows.Forms.GroupBox grbStart;
        private FOG.Common.FogNumericControl numDepressionStorageStart;
        private FOG.Common.FogNumericControl numWettingStorageStart;
        private System.Windows.Forms.GroupBox grbAbflusswirksameflaeche;
        private FOG.Common.FogNumericControl numPermanentLoss;
        private FOG.Common.FogNumericControl numRunoffCoefficientEnd;
        private FOG.Common.FogNumericControl numRunoffCoefficientStart;
        private System.Windows.Forms.GroupBox grbLosses;
        private FOG.Common.FogNumericControl numDepressionLosses;
        private FOG.Common.FogNumericControl numWettingLosses;
        private FOG.Common.FOGDomainControl domAreaType;
        private System.Windows.Forms.Label lblAreaType;
        private System.Windows.Forms.TabPage tpgPollutants;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.ToolTip toolTip;
        private FOG.Common.Controls.FogIdEnumerationComboBox cmbSoilType;
        private System.Windows.Forms.DataGridView dgvPollutants;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.GroupBox gbExpert;
        private FOG.Common.FogNumericControl nmStorageCoefficientMax;
        private FOG.Common.FogNumericControl nmStorageCoefficientMin;
        private FOG.Common.FogNumericControl nmCharactericticRainfallIntensity;
        private System.Windows.Forms.CheckBox chbConstantStorageCoefficient;
        private System.Windows.Forms.Label label1;
        private FOG.Common.FogNumericControl numDesignRainYield;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPollutantName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRainwaterConcentration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRainwaterConcentrationCat1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRainwaterConcentrationCat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRainwaterConcentrationCat3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAcculumationRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErosionRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaxPollutantLoadPotential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartPollutantLoadPotential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPollutantErosion;
    }
}
