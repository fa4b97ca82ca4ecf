namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
    partial class He7ZebevParametersControl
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
            System.Windows.Forms.Label lblComments2;
            System.Windows.Forms.Label lblComments1;
            System.Windows.Forms.Label lblUserName;
            System.Windows.Forms.Label lblName;
            System.Windows.Forms.Label lblDegreeOfFillingUnits;
            System.Windows.Forms.Label lblDegreeOfFilling;
            System.Windows.Forms.Label lblMinDiameterUnits;
            System.Windows.Forms.Label lblMinDiameter;
            System.Windows.Forms.Label lblOrientation;
            System.Windows.Forms.Label lblStandardCrossSection;
            System.Windows.Forms.Label lblCrossSectionList;
            System.Windows.Forms.Label lblResultsFile;
            System.Windows.Forms.Label lblScreenOutput;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ZebevParametersControl));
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
            this.cmbGroupToSimulate = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.chkEquation18 = new System.Windows.Forms.CheckBox();
            this.lblEquation18 = new System.Windows.Forms.Label();
            this.chkReduction = new System.Windows.Forms.CheckBox();
            this.lblReduction = new System.Windows.Forms.Label();
            this.lblPercentSealedUnit = new System.Windows.Forms.Label();
            this.nmPercentSealed = new FOG.Common.FogNumericControl(this.components);
            this.lblPercentSealed = new System.Windows.Forms.Label();
            this.nmMinRunoffCoefficientEnd = new FOG.Common.FogNumericControl(this.components);
            this.lblMinRunoffCoefficientEnd = new System.Windows.Forms.Label();
            this.nmDesignFrequency = new FOG.Common.FogNumericControl(this.components);
            this.lblDesignFrequency = new System.Windows.Forms.Label();
            this.gbMinRainDuration = new System.Windows.Forms.GroupBox();
            this.pnlManualRainDuration = new System.Windows.Forms.Panel();
            this.nmMinRainDuration = new FOG.Common.FogNumericControl(this.components);
            this.blMinRainDurationUnit = new System.Windows.Forms.Label();
            this.lblMinRainDuration = new System.Windows.Forms.Label();
            this.rbManualRainDuration = new System.Windows.Forms.RadioButton();
            this.rbAutomaticRainDuration = new System.Windows.Forms.RadioButton();
            this.gbKeyStatistics = new System.Windows.Forms.GroupBox();
            this.pnlKostraDataset = new System.Windows.Forms.Panel();
            this.cmbKostraDataset = new FOG.Common.Controls.FogIdEnumerationComboBox();
            this.lblKostraDataset = new System.Windows.Forms.Label();
            this.pnlRainIntensity = new System.Windows.Forms.Panel();
            this.nmRainIntensity = new FOG.Common.FogNumericControl(this.components);
            this.lblRainIntensityUnits = new System.Windows.Forms.Label();
            this.lblRainIntensity = new System.Windows.Forms.Label();
            this.rbKostraDataset = new System.Windows.Forms.RadioButton();
            this.rbRainIntensity = new System.Windows.Forms.RadioButton();
            this.gbCalculateAs = new System.Windows.Forms.GroupBox();
            this.rbSanitarySystem = new System.Windows.Forms.RadioButton();
            this.rbStormSystem = new System.Windows.Forms.RadioButton();
            this.rbCombinedSystem = new System.Windows.Forms.RadioButton();
            this.tpDesign = new System.Windows.Forms.TabPage();
            this.rbNewDesign = new System.Windows.Forms.RadioButton();
            this.rbRecalculation = new System.Windows.Forms.RadioButton();
            this.gbNewDesign = new System.Windows.Forms.GroupBox();
            this.pnlCustomCrossSectionList = new System.Windows.Forms.Panel();
            this.cmbCrossSectionList = new FOG.Common.Controls.FogIdEnumerationComboBox();
            this.chkStandardCrossSection = new System.Windows.Forms.CheckBox();
            this.cmbOrientation = new FOG.Common.FOGDomainControl(this.components);
            this.nmMinDiameter = new FOG.Common.FogNumericControl(this.components);
            this.nmDegreeOfFilling = new FOG.Common.FogNumericControl(this.components);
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
            lblDegreeOfFillingUnits = new System.Windows.Forms.Label();
            lblDegreeOfFilling = new System.Windows.Forms.Label();
            lblMinDiameterUnits = new System.Windows.Forms.Label();
            lblMinDiameter = new System.Windows.Forms.Label();
            lblOrientation = new System.Windows.Forms.Label();
            lblStandardCrossSection = new System.Windows.Forms.Label();
            lblCrossSectionList = new System.Windows.Forms.Label();
            lblResultsFile = new System.Windows.Forms.Label();
            lblScreenOutput = new System.Windows.Forms.Label();
            this.gbParameters.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.tpSimulation.SuspendLayout();
            this.gbMinRainDuration.SuspendLayout();
            this.pnlManualRainDuration.SuspendLayout();
            this.gbKeyStatistics.SuspendLayout();
            this.pnlKostraDataset.SuspendLayout();
            this.pnlRainIntensity.SuspendLayout();
            this.gbCalculateAs.SuspendLayout();
            this.tpDesign.SuspendLayout();
            this.gbNewDesign.SuspendLayout();
            this.pnlCustomCrossSectionList.SuspendLayout();
            this.tpResults.SuspendLayout();
            this.pnlListToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComments2
            // 
            resources.ApplyResources(lblComments2, "lblComments2");
            lblComments2.Name = "lblComments2";
            // 
            // lblComments1
            // 
            resources.ApplyResources(lblComments1, "lblComments1");
            lblComments1.Name = "lblComments1";
            // 
            // lblUserName
            // 
            resources.ApplyResources(lblUserName, "lblUserName");
            lblUserName.Name = "lblUserName";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // lblDegreeOfFillingUnits
            // 
            resources.ApplyResources(lblDegreeOfFillingUnits, "lblDegreeOfFillingUnits");
            lblDegreeOfFillingUnits.Name = "lblDegreeOfFillingUnits";
            // 
            // lblDegreeOfFilling
            // 
            resources.ApplyResources(lblDegreeOfFilling, "lblDegreeOfFilling");
            lblDegreeOfFilling.Name = "lblDegreeOfFilling";
            // 
            // lblMinDiameterUnits
            // 
            resources.ApplyResources(lblMinDiameterUnits, "lblMinDiameterUnits");
            lblMinDiameterUnits.Name = "lblMinDiameterUnits";
            // 
            // lblMinDiameter
            // 
            resources.ApplyResources(lblMinDiameter, "lblMinDiameter");
            lblMinDiameter.Name = "lblMinDiameter";
            // 
            // lblOrientation
            // 
            resources.ApplyResources(lblOrientation, "lblOrientation");
            lblOrientation.Name = "lblOrientation";
            // 
            // lblStandardCrossSection
            // 
            resources.ApplyResources(lblStandardCrossSection, "lblStandardCrossSection");
            lblStandardCrossSection.Name = "lblStandardCrossSection";
            // 
            // lblCrossSectionList
            // 
            resources.ApplyResources(lblCrossSectionList, "lblCrossSectionList");
            lblCrossSectionList.Name = "lblCrossSectionList";
            // 
            // lblResultsFile
            // 
            resources.ApplyResources(lblResultsFile, "lblResultsFile");
            lblResultsFile.Name = "lblResultsFile";
            // 
            // lblScreenOutput
            // 
            resources.ApplyResources(lblScreenOutput, "lblScreenOutput");
            lblScreenOutput.Name = "lblScreenOutput";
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
            // 
            // tabParameters
            // 
            resources.ApplyResources(this.tabParameters, "tabParameters");
            this.tabParameters.Controls.Add(this.tpSimulation);
            this.tabParameters.Controls.Add(this.tpDesign);
            this.tabParameters.Controls.Add(this.tpResults);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.SelectedIndex = 0;
            // 
            // tpSimulation
            // 
            this.tpSimulation.Controls.Add(this.cmbGroupToSimulate);
            this.tpSimulation.Controls.Add(this.label3);
            this.tpSimulation.Controls.Add(this.chkEquation18);
            this.tpSimulation.Controls.Add(this.lblEquation18);
            this.tpSimulation.Controls.Add(this.chkReduction);
            this.tpSimulation.Controls.Add(this.lblReduction);
            this.tpSimulation.Controls.Add(this.lblPercentSealedUnit);
            this.tpSimulation.Controls.Add(this.nmPercentSealed);
            this.tpSimulation.Controls.Add(this.lblPercentSealed);
            this.tpSimulation.Controls.Add(this.nmMinRunoffCoefficientEnd);
            this.tpSimulation.Controls.Add(this.lblMinRunoffCoefficientEnd);
            this.tpSimulation.Controls.Add(this.nmDesignFrequency);
            this.tpSimulation.Controls.Add(this.lblDesignFrequency);
            this.tpSimulation.Controls.Add(this.gbMinRainDuration);
            this.tpSimulation.Controls.Add(this.gbKeyStatistics);
            this.tpSimulation.Controls.Add(this.gbCalculateAs);
            resources.ApplyResources(this.tpSimulation, "tpSimulation");
            this.tpSimulation.Name = "tpSimulation";
            this.tpSimulation.UseVisualStyleBackColor = true;
            // 
            // cmbGroupToSimulate
            // 
            this.cmbGroupToSimulate.AllowResizeDropDown = true;
            this.cmbGroupToSimulate.ControlSize = new System.Drawing.Size(121, 97);
            this.cmbGroupToSimulate.DropSize = new System.Drawing.Size(121, 106);
            this.cmbGroupToSimulate.GroupFilterCollection = null;
            resources.ApplyResources(this.cmbGroupToSimulate, "cmbGroupToSimulate");
            this.cmbGroupToSimulate.Name = "cmbGroupToSimulate";
            this.cmbGroupToSimulate.SupportsSelection = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkEquation18
            // 
            resources.ApplyResources(this.chkEquation18, "chkEquation18");
            this.chkEquation18.Name = "chkEquation18";
            this.chkEquation18.UseVisualStyleBackColor = true;
            // 
            // lblEquation18
            // 
            resources.ApplyResources(this.lblEquation18, "lblEquation18");
            this.lblEquation18.Name = "lblEquation18";
            // 
            // chkReduction
            // 
            resources.ApplyResources(this.chkReduction, "chkReduction");
            this.chkReduction.Name = "chkReduction";
            this.chkReduction.UseVisualStyleBackColor = true;
            // 
            // lblReduction
            // 
            resources.ApplyResources(this.lblReduction, "lblReduction");
            this.lblReduction.Name = "lblReduction";
            // 
            // lblPercentSealedUnit
            // 
            resources.ApplyResources(this.lblPercentSealedUnit, "lblPercentSealedUnit");
            this.lblPercentSealedUnit.Name = "lblPercentSealedUnit";
            // 
            // nmPercentSealed
            // 
            resources.ApplyResources(this.nmPercentSealed, "nmPercentSealed");
            this.nmPercentSealed.Max = ((object)(1000000D));
            this.nmPercentSealed.Min = ((object)(-1000000D));
            this.nmPercentSealed.Name = "nmPercentSealed";
            this.nmPercentSealed.Precision = -1;
            this.nmPercentSealed.Value = null;
            // 
            // lblPercentSealed
            // 
            resources.ApplyResources(this.lblPercentSealed, "lblPercentSealed");
            this.lblPercentSealed.Name = "lblPercentSealed";
            // 
            // nmMinRunoffCoefficientEnd
            // 
            resources.ApplyResources(this.nmMinRunoffCoefficientEnd, "nmMinRunoffCoefficientEnd");
            this.nmMinRunoffCoefficientEnd.Max = ((object)(1000000D));
            this.nmMinRunoffCoefficientEnd.Min = ((object)(-1000000D));
            this.nmMinRunoffCoefficientEnd.Name = "nmMinRunoffCoefficientEnd";
            this.nmMinRunoffCoefficientEnd.Precision = -1;
            this.nmMinRunoffCoefficientEnd.Value = null;
            // 
            // lblMinRunoffCoefficientEnd
            // 
            resources.ApplyResources(this.lblMinRunoffCoefficientEnd, "lblMinRunoffCoefficientEnd");
            this.lblMinRunoffCoefficientEnd.Name = "lblMinRunoffCoefficientEnd";
            // 
            // nmDesignFrequency
            // 
            resources.ApplyResources(this.nmDesignFrequency, "nmDesignFrequency");
            this.nmDesignFrequency.Max = ((object)(1000000D));
            this.nmDesignFrequency.Min = ((object)(-1000000D));
            this.nmDesignFrequency.Name = "nmDesignFrequency";
            this.nmDesignFrequency.Precision = -1;
            this.nmDesignFrequency.Value = null;
            // 
            // lblDesignFrequency
            // 
            resources.ApplyResources(this.lblDesignFrequency, "lblDesignFrequency");
            this.lblDesignFrequency.Name = "lblDesignFrequency";
            // 
            // gbMinRainDuration
            // 
            resources.ApplyResources(this.gbMinRainDuration, "gbMinRainDuration");
            this.gbMinRainDuration.Controls.Add(this.pnlManualRainDuration);
            this.gbMinRainDuration.Controls.Add(this.rbManualRainDuration);
            this.gbMinRainDuration.Controls.Add(this.rbAutomaticRainDuration);
            this.gbMinRainDuration.Name = "gbMinRainDuration";
            this.gbMinRainDuration.TabStop = false;
            // 
            // pnlManualRainDuration
            // 
            this.pnlManualRainDuration.Controls.Add(this.nmMinRainDuration);
            this.pnlManualRainDuration.Controls.Add(this.blMinRainDurationUnit);
            this.pnlManualRainDuration.Controls.Add(this.lblMinRainDuration);
            resources.ApplyResources(this.pnlManualRainDuration, "pnlManualRainDuration");
            this.pnlManualRainDuration.Name = "pnlManualRainDuration";
            // 
            // nmMinRainDuration
            // 
            resources.ApplyResources(this.nmMinRainDuration, "nmMinRainDuration");
            this.nmMinRainDuration.Max = ((object)(1000000D));
            this.nmMinRainDuration.Min = ((object)(-1000000D));
            this.nmMinRainDuration.Name = "nmMinRainDuration";
            this.nmMinRainDuration.Precision = -1;
            this.nmMinRainDuration.Value = null;
            // 
            // blMinRainDurationUnit
            // 
            resources.ApplyResources(this.blMinRainDurationUnit, "blMinRainDurationUnit");
            this.blMinRainDurationUnit.Name = "blMinRainDurationUnit";
            // 
            // lblMinRainDuration
            // 
            resources.ApplyResources(this.lblMinRainDuration, "lblMinRainDuration");
            this.lblMinRainDuration.Name = "lblMinRainDuration";
            // 
            // rbManualRainDuration
            // 
            resources.ApplyResources(this.rbManualRainDuration, "rbManualRainDuration");
            this.rbManualRainDuration.Name = "rbManualRainDuration";
            this.rbManualRainDuration.TabStop = true;
            this.rbManualRainDuration.UseVisualStyleBackColor = true;
            // 
            // rbAutomaticRainDuration
            // 
            resources.ApplyResources(this.rbAutomaticRainDuration, "rbAutomaticRainDuration");
            this.rbAutomaticRainDuration.Name = "rbAutomaticRainDuration";
            this.rbAutomaticRainDuration.TabStop = true;
            this.rbAutomaticRainDuration.UseVisualStyleBackColor = true;
            this.rbAutomaticRainDuration.CheckedChanged += new System.EventHandler(this.rbAutomaticRainDuration_CheckedChanged);
            // 
            // gbKeyStatistics
            // 
            resources.ApplyResources(this.gbKeyStatistics, "gbKeyStatistics");
            this.gbKeyStatistics.Controls.Add(this.pnlKostraDataset);
            this.gbKeyStatistics.Controls.Add(this.pnlRainIntensity);
            this.gbKeyStatistics.Controls.Add(this.rbKostraDataset);
            this.gbKeyStatistics.Controls.Add(this.rbRainIntensity);
            this.gbKeyStatistics.Name = "gbKeyStatistics";
            this.gbKeyStatistics.TabStop = false;
            // 
            // pnlKostraDataset
            // 
            this.pnlKostraDataset.Controls.Add(this.cmbKostraDataset);
            this.pnlKostraDataset.Controls.Add(this.lblKostraDataset);
            resources.ApplyResources(this.pnlKostraDataset, "pnlKostraDataset");
            this.pnlKostraDataset.Name = "pnlKostraDataset";
            // 
            // cmbKostraDataset
            // 
            this.cmbKostraDataset.CanNullValue = true;
            this.cmbKostraDataset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKostraDataset.FormattingEnabled = true;
            this.cmbKostraDataset.Ids = null;
            resources.ApplyResources(this.cmbKostraDataset, "cmbKostraDataset");
            this.cmbKostraDataset.Name = "cmbKostraDataset";
            this.cmbKostraDataset.NullValue = "<null>";
            // 
            // lblKostraDataset
            // 
            resources.ApplyResources(this.lblKostraDataset, "lblKostraDataset");
            this.lblKostraDataset.Name = "lblKostraDataset";
            // 
            // pnlRainIntensity
            // 
            this.pnlRainIntensity.Controls.Add(this.nmRainIntensity);
            this.pnlRainIntensity.Controls.Add(this.lblRainIntensityUnits);
            this.pnlRainIntensity.Controls.Add(this.lblRainIntensity);
            resources.ApplyResources(this.pnlRainIntensity, "pnlRainIntensity");
            this.pnlRainIntensity.Name = "pnlRainIntensity";
            // 
            // nmRainIntensity
            // 
            resources.ApplyResources(this.nmRainIntensity, "nmRainIntensity");
            this.nmRainIntensity.Max = ((object)(1000000D));
            this.nmRainIntensity.Min = ((object)(-1000000D));
            this.nmRainIntensity.Name = "nmRainIntensity";
            this.nmRainIntensity.Precision = 2;
            this.nmRainIntensity.Value = null;
            // 
            // lblRainIntensityUnits
            // 
            resources.ApplyResources(this.lblRainIntensityUnits, "lblRainIntensityUnits");
            this.lblRainIntensityUnits.Name = "lblRainIntensityUnits";
            // 
            // lblRainIntensity
            // 
            resources.ApplyResources(this.lblRainIntensity, "lblRainIntensity");
            this.lblRainIntensity.Name = "lblRainIntensity";
            // 
            // rbKostraDataset
            // 
            resources.ApplyResources(this.rbKostraDataset, "rbKostraDataset");
            this.rbKostraDataset.Name = "rbKostraDataset";
            this.rbKostraDataset.TabStop = true;
            this.rbKostraDataset.UseVisualStyleBackColor = true;
            // 
            // rbRainIntensity
            // 
            resources.ApplyResources(this.rbRainIntensity, "rbRainIntensity");
            this.rbRainIntensity.Name = "rbRainIntensity";
            this.rbRainIntensity.TabStop = true;
            this.rbRainIntensity.UseVisualStyleBackColor = true;
            // 
            // gbCalculateAs
            // 
            resources.ApplyResources(this.gbCalculateAs, "gbCalculateAs");
            this.gbCalculateAs.Controls.Add(this.rbSanitarySystem);
            this.gbCalculateAs.Controls.Add(this.rbStormSystem);
            this.gbCalculateAs.Controls.Add(this.rbCombinedSystem);
            this.gbCalculateAs.Name = "gbCalculateAs";
            this.gbCalculateAs.TabStop = false;
            // 
            // rbSanitarySystem
            // 
            resources.ApplyResources(this.rbSanitarySystem, "rbSanitarySystem");
            this.rbSanitarySystem.Name = "rbSanitarySystem";
            this.rbSanitarySystem.TabStop = true;
            this.rbSanitarySystem.UseVisualStyleBackColor = true;
            // 
            // rbStormSystem
            // 
            resources.ApplyResources(this.rbStormSystem, "rbStormSystem");
            this.rbStormSystem.Name = "rbStormSystem";
            this.rbStormSystem.TabStop = true;
            this.rbStormSystem.UseVisualStyleBackColor = true;
            // 
            // rbCombinedSystem
            // 
            resources.ApplyResources(this.rbCombinedSystem, "rbCombinedSystem");
            this.rbCombinedSystem.Name = "rbCombinedSystem";
            this.rbCombinedSystem.TabStop = true;
            this.rbCombinedSystem.UseVisualStyleBackColor = true;
            // 
            // tpDesign
            // 
            this.tpDesign.Controls.Add(this.rbNewDesign);
            this.tpDesign.Controls.Add(this.rbRecalculation);
            this.tpDesign.Controls.Add(this.gbNewDesign);
            resources.ApplyResources(this.tpDesign, "tpDesign");
            this.tpDesign.Name = "tpDesign";
            this.tpDesign.UseVisualStyleBackColor = true;
            // 
            // rbNewDesign
            // 
            resources.ApplyResources(this.rbNewDesign, "rbNewDesign");
            this.rbNewDesign.Name = "rbNewDesign";
            this.rbNewDesign.TabStop = true;
            this.rbNewDesign.UseVisualStyleBackColor = true;
            // 
            // rbRecalculation
            // 
            resources.ApplyResources(this.rbRecalculation, "rbRecalculation");
            this.rbRecalculation.Name = "rbRecalculation";
            this.rbRecalculation.TabStop = true;
            this.rbRecalculation.UseVisualStyleBackColor = true;
            // 
            // gbNewDesign
            // 
            this.gbNewDesign.Controls.Add(this.pnlCustomCrossSectionList);
            this.gbNewDesign.Controls.Add(this.chkStandardCrossSection);
            this.gbNewDesign.Controls.Add(lblStandardCrossSection);
            this.gbNewDesign.Controls.Add(this.cmbOrientation);
            this.gbNewDesign.Controls.Add(lblOrientation);
            this.gbNewDesign.Controls.Add(lblMinDiameterUnits);
            this.gbNewDesign.Controls.Add(this.nmMinDiameter);
            this.gbNewDesign.Controls.Add(lblMinDiameter);
            this.gbNewDesign.Controls.Add(lblDegreeOfFillingUnits);
            this.gbNewDesign.Controls.Add(this.nmDegreeOfFilling);
            this.gbNewDesign.Controls.Add(lblDegreeOfFilling);
            resources.ApplyResources(this.gbNewDesign, "gbNewDesign");
            this.gbNewDesign.Name = "gbNewDesign";
            this.gbNewDesign.TabStop = false;
            // 
            // pnlCustomCrossSectionList
            // 
            this.pnlCustomCrossSectionList.Controls.Add(this.cmbCrossSectionList);
            this.pnlCustomCrossSectionList.Controls.Add(lblCrossSectionList);
            resources.ApplyResources(this.pnlCustomCrossSectionList, "pnlCustomCrossSectionList");
            this.pnlCustomCrossSectionList.Name = "pnlCustomCrossSectionList";
            // 
            // cmbCrossSectionList
            // 
            this.cmbCrossSectionList.CanNullValue = true;
            this.cmbCrossSectionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCrossSectionList.FormattingEnabled = true;
            this.cmbCrossSectionList.Ids = null;
            resources.ApplyResources(this.cmbCrossSectionList, "cmbCrossSectionList");
            this.cmbCrossSectionList.Name = "cmbCrossSectionList";
            this.cmbCrossSectionList.NullValue = "<null>";
            // 
            // chkStandardCrossSection
            // 
            resources.ApplyResources(this.chkStandardCrossSection, "chkStandardCrossSection");
            this.chkStandardCrossSection.Name = "chkStandardCrossSection";
            this.chkStandardCrossSection.UseVisualStyleBackColor = true;
            this.chkStandardCrossSection.CheckedChanged += new System.EventHandler(this.chkStandardCrossSection_CheckedChanged);
            // 
            // cmbOrientation
            // 
            this.cmbOrientation.CanNullValue = false;
            this.cmbOrientation.Domain = null;
            this.cmbOrientation.DomainNamesFilter = null;
            this.cmbOrientation.DomainValuesFilter = null;
            this.cmbOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrientation.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOrientation, "cmbOrientation");
            this.cmbOrientation.MaxViewNames = 8;
            this.cmbOrientation.Name = "cmbOrientation";
            this.cmbOrientation.SelectedDomainIndex = -1;
            this.cmbOrientation.SelectedDomainName = null;
            this.cmbOrientation.SelectedDomainValue = null;
            // 
            // nmMinDiameter
            // 
            this.nmMinDiameter.DataType = FOG.Common.FogNumericControl.NumericType.Int;
            resources.ApplyResources(this.nmMinDiameter, "nmMinDiameter");
            this.nmMinDiameter.Max = ((object)(2147483647));
            this.nmMinDiameter.Min = ((object)(-2147483648));
            this.nmMinDiameter.Name = "nmMinDiameter";
            this.nmMinDiameter.Precision = -1;
            this.nmMinDiameter.Value = null;
            // 
            // nmDegreeOfFilling
            // 
            resources.ApplyResources(this.nmDegreeOfFilling, "nmDegreeOfFilling");
            this.nmDegreeOfFilling.Max = ((object)(1000000D));
            this.nmDegreeOfFilling.Min = ((object)(-1000000D));
            this.nmDegreeOfFilling.Name = "nmDegreeOfFilling";
            this.nmDegreeOfFilling.Precision = -1;
            this.nmDegreeOfFilling.Value = null;
            // 
            // tpResults
            // 
            this.tpResults.Controls.Add(this.chkScreenOutput);
            this.tpResults.Controls.Add(lblScreenOutput);
            this.tpResults.Controls.Add(lblResultsFile);
            this.tpResults.Controls.Add(this.txtResultsFile);
            resources.ApplyResources(this.tpResults, "tpResults");
            this.tpResults.Name = "tpResults";
            this.tpResults.UseVisualStyleBackColor = true;
            // 
            // chkScreenOutput
            // 
            resources.ApplyResources(this.chkScreenOutput, "chkScreenOutput");
            this.chkScreenOutput.BackColor = System.Drawing.Color.Transparent;
            this.chkScreenOutput.Name = "chkScreenOutput";
            this.chkScreenOutput.UseVisualStyleBackColor = false;
            // 
            // txtResultsFile
            // 
            this.txtResultsFile.AllowNotExistingFiles = true;
            this.txtResultsFile.DefaultExtension = "";
            this.txtResultsFile.FilePath = "";
            this.txtResultsFile.FileTypeName = "Result files";
            this.txtResultsFile.IsSaveDialog = false;
            resources.ApplyResources(this.txtResultsFile, "txtResultsFile");
            this.txtResultsFile.Name = "txtResultsFile";
            this.txtResultsFile.Leave += new System.EventHandler(this.txtResultsFile_Leave);
            // 
            // txtComments2
            // 
            resources.ApplyResources(this.txtComments2, "txtComments2");
            this.txtComments2.Editable = true;
            this.txtComments2.Name = "txtComments2";
            this.txtComments2.Value = "";
            // 
            // txtComments1
            // 
            resources.ApplyResources(this.txtComments1, "txtComments1");
            this.txtComments1.Editable = true;
            this.txtComments1.Name = "txtComments1";
            this.txtComments1.Value = "";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Editable = true;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Value = "";
            // 
            // btnSimulation
            // 
            resources.ApplyResources(this.btnSimulation, "btnSimulation");
            this.btnSimulation.Name = "btnSimulation";
            this.btnSimulation.UseVisualStyleBackColor = true;
            this.btnSimulation.Click += new System.EventHandler(this.btnSimulation_Click);
            // 
            // txtId
            // 
            resources.ApplyResources(this.txtId, "txtId");
            this.txtId.Editable = false;
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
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
            // 
            // He7ZebevParametersControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbParameters);
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Name = "He7ZebevParametersControl";
            resources.ApplyResources(this, "$this");
            this.gbParameters.ResumeLayout(false);
            this.gbParameters.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tpSimulation.ResumeLayout(false);
            this.tpSimulation.PerformLayout();
            this.gbMinRainDuration.ResumeLayout(false);
            this.gbMinRainDuration.PerformLayout();
            this.pnlManualRainDuration.ResumeLayout(false);
            this.pnlManualRainDuration.PerformLayout();
            this.gbKeyStatistics.ResumeLayout(false);
            this.gbKeyStatistics.PerformLayout();
            this.pnlKostraDataset.ResumeLayout(false);
            this.pnlKostraDataset.PerformLayout();
            this.pnlRainIntensity.ResumeLayout(false);
            this.pnlRainIntensity.PerformLayout();
            this.gbCalculateAs.ResumeLayout(false);
            this.gbCalculateAs.PerformLayout();
            this.tpDesign.ResumeLayout(false);
            this.tpDesign.PerformLayout();
            this.gbNewDesign.ResumeLayout(false);
            this.gbNewDesign.PerformLayout();
            this.pnlCustomCrossSectionList.ResumeLayout(false);
            this.pnlCustomCrossSectionList.PerformLayout();
            this.tpResults.ResumeLayout(false);
            this.tpResults.PerformLayout();
            this.pnlListToolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private FOG.Project.HystemExtran7.GroupFiltering.He7GroupFilterStrategy m_groupFilterStrategySimulation;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.GroupBox gbParameters;
        private FOG.Common.FOGTextControl txtComments2;
        private FOG.Common.FOGTextControl txtComments1;
        private FOG.Common.FOGTextControl txtUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSimulation;
        private FOG.Common.FOGTextControl txtId;
        private System.Windows.Forms.Panel pnlListToolbar;
        private System.Windows.Forms.TabControl tabParameters;
        private System.Windows.Forms.TabPage tpSimulation;
        private System.Windows.Forms.TabPage tpDesign;
        private System.Windows.Forms.TabPage tpResults;
        private System.Windows.Forms.GroupBox gbCalculateAs;
        private System.Windows.Forms.RadioButton rbSanitarySystem;
        private System.Windows.Forms.RadioButton rbStormSystem;
        private System.Windows.Forms.RadioButton rbCombinedSystem;
        private System.Windows.Forms.GroupBox gbKeyStatistics;
        private System.Windows.Forms.Label lblRainIntensityUnits;
        private System.Windows.Forms.Label lblKostraDataset;
        private System.Windows.Forms.Label lblRainIntensity;
        private System.Windows.Forms.RadioButton rbKostraDataset;
        private System.Windows.Forms.RadioButton rbRainIntensity;
        private FOG.Common.FogNumericControl nmRainIntensity;
        private FOG.Common.Controls.FogIdEnumerationComboBox cmbKostraDataset;
        private System.Windows.Forms.GroupBox gbMinRainDuration;
        private System.Windows.Forms.RadioButton rbManualRainDuration;
        private System.Windows.Forms.RadioButton rbAutomaticRainDuration;
        private FOG.Common.FogNumericControl nmMinRainDuration;
        private System.Windows.Forms.Label blMinRainDurationUnit;
        private System.Windows.Forms.Label lblMinRainDuration;
        private FOG.Common.FogNumericControl nmPercentSealed;
        private System.Windows.Forms.Label lblPercentSealed;
        private FOG.Common.FogNumericControl nmMinRunoffCoefficientEnd;
        private System.Windows.Forms.Label lblMinRunoffCoefficientEnd;
        private FOG.Common.FogNumericControl nmDesignFrequency;
        private System.Windows.Forms.Label lblDesignFrequency;
        private System.Windows.Forms.Label lblReduction;
        private System.Windows.Forms.Label lblPercentSealedUnit;
        private System.Windows.Forms.CheckBox chkEquation18;
        private System.Windows.Forms.Label lblEquation18;
        private System.Windows.Forms.CheckBox chkReduction;
        private System.Windows.Forms.GroupBox gbNewDesign;
        private System.Windows.Forms.RadioButton rbNewDesign;
        private System.Windows.Forms.RadioButton rbRecalculation;
        private FOG.Common.FogNumericControl nmMinDiameter;
        private FOG.Common.FogNumericControl nmDegreeOfFilling;
        private FOG.Common.FOGDomainControl cmbOrientation;
        private System.Windows.Forms.CheckBox chkStandardCrossSection;
        private FOG.Common.Controls.FogIdEnumerationComboBox cmbCrossSectionList;
        private FOG.Common.Controls.FilePathControl txtResultsFile;
        private System.Windows.Forms.CheckBox chkScreenOutput;
        private System.Windows.Forms.Panel pnlKostraDataset;
        private System.Windows.Forms.Panel pnlRainIntensity;
        private System.Windows.Forms.Panel pnlManualRainDuration;
        private System.Windows.Forms.Panel pnlCustomCrossSectionList;
        private System.Windows.Forms.Button btnCopy;
        private FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl cmbGroupToSimulate;
    }
}
