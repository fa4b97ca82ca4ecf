namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal partial class He7ExtranParametersControl
    {
        // The field components and Dispose(bool) are declared with the class's other members.

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode f√ºr die Designerunterst√ºtzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge√§ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ExtranParametersControl));
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label lblIgnoreTimePatterns;
            System.Windows.Forms.Label lblHystemParmeterSet;
            System.Windows.Forms.Label lblEvaporation;
            System.Windows.Forms.Label lblQualitySimulation;
            System.Windows.Forms.Label lblSimulationEnd;
            System.Windows.Forms.Label lblSimulationStart;
            System.Windows.Forms.Label lblSubnetSourceElements;
            System.Windows.Forms.Label lblSelectedSubnetItems;
            System.Windows.Forms.Label lblSubnetOutputTimeStepUnits;
            System.Windows.Forms.Label lblSubnetOutputStart;
            System.Windows.Forms.Label lblSubnetOutputTimeStep;
            System.Windows.Forms.Label lblSimulationEndWaveCaption;
            System.Windows.Forms.Label lblSimulationStartWaveCaption;
            System.Windows.Forms.Label lbGlobalManholeSurfaceArea;
            System.Windows.Forms.Label lblGlobalManholeSurfaceArea;
            System.Windows.Forms.Label lbManholeSurfaceCalculation;
            System.Windows.Forms.Label lblGlobalManholeOverflowAreaUnits;
            System.Windows.Forms.Label lblGlobalManholeOverflowArea;
            System.Windows.Forms.Label lblManholeOverflowAreaType;
            System.Windows.Forms.Label lblPressmannSlot;
            System.Windows.Forms.Label lblReturnOverflow;
            System.Windows.Forms.Label lblDampingOfAccelerationTerms;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label lbTerminationToleranceIterationUnit;
            System.Windows.Forms.Label lbTerminationToleranceIteration;
            System.Windows.Forms.Label lbMaxIterations;
            System.Windows.Forms.Label lblSkipStableState;
            System.Windows.Forms.Label lblTimeStepPipeExtensionUnits;
            System.Windows.Forms.Label lblMinPipeLengthUnits;
            System.Windows.Forms.Label lblMinTimeStepUnits;
            System.Windows.Forms.Label lblMinTimeStep;
            System.Windows.Forms.Label lblCourantFactor;
            System.Windows.Forms.Label lblmaxTimeStepUnit;
            System.Windows.Forms.Label lblVariableTimeStep;
            System.Windows.Forms.Label lblScreenOutput;
            System.Windows.Forms.Label lblFinalHotStart;
            System.Windows.Forms.Label lblResultsFile;
            System.Windows.Forms.Label lblReportTimeStep;
            System.Windows.Forms.Label lblReportEnd;
            System.Windows.Forms.Label lblReportStart;
            System.Windows.Forms.Label lblAvailabeCurves;
            System.Windows.Forms.Label lblSelectedCurves;
            System.Windows.Forms.Label lblCurvesForAllItems;
            System.Windows.Forms.Label lbAvailableDiagrams;
            System.Windows.Forms.Label lbSelectedDiagrams;
            System.Windows.Forms.Label lblComments2;
            System.Windows.Forms.Label lblComments1;
            System.Windows.Forms.Label lblUserName;
            System.Windows.Forms.Label lblName;

            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbParameters = new System.Windows.Forms.GroupBox();
            this.tabParameters = new System.Windows.Forms.TabControl();
            this.tpSimulation = new System.Windows.Forms.TabPage();
            this.gbDryWeatherInflow = new System.Windows.Forms.GroupBox();
            this.pnlDryWeatherInflow = new System.Windows.Forms.Panel();
            this.gbWaterDistribution = new System.Windows.Forms.GroupBox();
            this.lblManholeBelow = new System.Windows.Forms.Label();
            this.lblManholeAbove = new System.Windows.Forms.Label();
            this.lblToManholePercent = new System.Windows.Forms.Label();
            this.lblFromPercent = new System.Windows.Forms.Label();
            this.slFromToManhole = new System.Windows.Forms.TrackBar();
            this.nmPercentToToManhole = new FOG.Common.FogNumericControl(this.components);
            this.nmPercentToFromManhole = new FOG.Common.FogNumericControl(this.components);
            this.chkIgnoreTimePatterns = new System.Windows.Forms.CheckBox();
            this.chkDryWeatherSimulation = new System.Windows.Forms.CheckBox();
            this.gbSurfaceInflow = new System.Windows.Forms.GroupBox();
            this.pnlSurfaceInflow = new System.Windows.Forms.Panel();
            this.cmbHystemParameterSet = new FOG.Common.Controls.FogIdEnumerationComboBox();
            this.btnTransferFromHystem = new System.Windows.Forms.Button();
            this.chkSurfaceInflow = new System.Windows.Forms.CheckBox();
            this.cmbEvaporation = new FOG.Common.Controls.FogIdEnumerationComboBox();
            this.cmbGroupToSimulate = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPollutionLoadConcentration = new System.Windows.Forms.Label();
            this.chkPollutionLoadConcentration = new System.Windows.Forms.CheckBox();
            this.chkQualitySimulation = new System.Windows.Forms.CheckBox();
            this.dtSimulationEnd = new System.Windows.Forms.DateTimePicker();
            this.dtSimulationStart = new System.Windows.Forms.DateTimePicker();
            this.tpDryWeather = new System.Windows.Forms.TabPage();
            this.pnlDryWeatherFlow = new System.Windows.Forms.Panel();
            this.gbExpertDryWeather = new System.Windows.Forms.GroupBox();
            this.lblDryWeatherWithAbortCriteria = new System.Windows.Forms.Label();
            this.gbDryWeatherTimeStep = new System.Windows.Forms.GroupBox();
            this.pnlDryWeatherTimeStep = new System.Windows.Forms.Panel();
            this.nmDryWeatherTimeStep = new FOG.Common.FogNumericControl(this.components);
            this.lblDryTimeStepUnits = new System.Windows.Forms.Label();
            this.lblDryTimeStep = new System.Windows.Forms.Label();
            this.chkDryTimeStepSameAsSimulation = new System.Windows.Forms.CheckBox();
            this.chkDryWeatherWithAbortCriteria = new System.Windows.Forms.CheckBox();
            this.gbDryWeatherTerminationCriteria = new System.Windows.Forms.GroupBox();
            this.nmDryWeatherConstTimeSteps = new FOG.Common.FogNumericControl(this.components);
            this.lblDryWeatherConstTimeSteps = new System.Windows.Forms.Label();
            this.nmDryWeatherMinFlowChange = new FOG.Common.FogNumericControl(this.components);
            this.lblDryWeatherMinFlowChangeUnits = new System.Windows.Forms.Label();
            this.lblDryWeatherMinFlowChange = new System.Windows.Forms.Label();
            this.txtDryWeatherDuration = new System.Windows.Forms.TextBox();
            this.chkDryWeatherInitOnly = new System.Windows.Forms.CheckBox();
            this.lblDryWeatherInitOnly = new System.Windows.Forms.Label();
            this.lblDryWeatherOutputFile = new System.Windows.Forms.Label();
            this.lblDryWeatherInputFile = new System.Windows.Forms.Label();
            this.txtDryWeatherOutputFile = new FOG.Common.Controls.FilePathControl();
            this.txtDryWeatherInputFile = new FOG.Common.Controls.FilePathControl();
            this.chkDryWeatherIdealPumps = new System.Windows.Forms.CheckBox();
            this.lblDryWeatherIdealPumps = new System.Windows.Forms.Label();
            this.lblDryWeatehrDurationUnits = new System.Windows.Forms.Label();
            this.lblDryWeatherDuration = new System.Windows.Forms.Label();
            this.tpWave = new System.Windows.Forms.TabPage();
            this.pnlWaveOutput = new System.Windows.Forms.Panel();
            this.btnSubnetFromSelected = new System.Windows.Forms.Button();
            this.btnSubnetToSelected = new System.Windows.Forms.Button();
            this.dgvSubnetSource = new System.Windows.Forms.DataGridView();
            this.colSubnetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubnetComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubnetPlaningStatus = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvSubnetSelected = new System.Windows.Forms.DataGridView();
            this.colSubnetSelectedName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubnetSelectedComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtSubnetOutputStart = new System.Windows.Forms.DateTimePicker();
            this.nmSubnetOutputTimeStep = new FOG.Common.FogNumericControl(this.components);
            this.lblSimulationEndWave = new System.Windows.Forms.Label();
            this.lblSimulationStartWave = new System.Windows.Forms.Label();
            this.txtSubnetOutputFile = new FOG.Common.Controls.FilePathControl();
            this.dgvWaveFiles = new System.Windows.Forms.DataGridView();
            this.colWaveFile = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.chkSubnetWaveOutput = new System.Windows.Forms.CheckBox();
            this.tpPressureOverflow = new System.Windows.Forms.TabPage();
            this.numGlobalManholeSurfaceArea = new FOG.Common.FogNumericControl(this.components);
            this.cmbManholeSurfaceCalculationMethod = new FOG.Common.FOGDomainControl(this.components);
            this.pnlOverflowArea = new System.Windows.Forms.Panel();
            this.pnlGlobalmanholeOverflowArea = new System.Windows.Forms.Panel();
            this.nmGlobalManholeOverflowArea = new FOG.Common.FogNumericControl(this.components);
            this.cmbManholeOverflowAreaType = new FOG.Common.FOGDomainControl(this.components);
            this.chkPreissmanSlot = new System.Windows.Forms.CheckBox();
            this.chkReturnOverflow = new System.Windows.Forms.CheckBox();
            this.tpAlgorithm = new System.Windows.Forms.TabPage();
            this.chkMeasurementDataControlElements = new System.Windows.Forms.CheckBox();
            this.lblTimeStep = new System.Windows.Forms.Label();
            this.gbExpert = new System.Windows.Forms.GroupBox();
            this.labelNoWaveOutput = new System.Windows.Forms.Label();
            this.chkModerationOfAccelerationTerms = new System.Windows.Forms.CheckBox();
            this.chkNoWaveOutput = new System.Windows.Forms.CheckBox();
            this.cmbDischargeLimitationCriterion = new FOG.Common.FOGDomainControl(this.components);
            this.labelParallelHystemCalculation = new System.Windows.Forms.Label();
            this.chkParallelHystemCalculation = new System.Windows.Forms.CheckBox();
            this.numTerminationToleranceIteration = new FOG.Common.FogNumericControl(this.components);
            this.numMaxIterations = new FOG.Common.FogNumericControl(this.components);
            this.chkSkipStableState = new System.Windows.Forms.CheckBox();
            this.pnlTimeStepPipeExtension = new System.Windows.Forms.Panel();
            this.nmTimeStepPipeExtension = new FOG.Common.FogNumericControl(this.components);
            this.pnlMinPipeLength = new System.Windows.Forms.Panel();
            this.nmMinPipeLength = new FOG.Common.FogNumericControl(this.components);
            this.chkTimeStepPipeExtension = new System.Windows.Forms.CheckBox();
            this.chkMinPipeLength = new System.Windows.Forms.CheckBox();
            this.pnlMinTimeStep = new System.Windows.Forms.Panel();
            this.nmMinSimulationTimeStep = new FOG.Common.FogNumericControl(this.components);
            this.nmCourantFactor = new FOG.Common.FogNumericControl(this.components);
            this.nmSimulationTimeStep = new FOG.Common.FogNumericControl(this.components);
            this.lblMaxTimeStep = new System.Windows.Forms.Label();
            this.chkVariableTimeStep = new System.Windows.Forms.CheckBox();
            this.tpResults = new System.Windows.Forms.TabPage();
            this.chkScreenOutput = new System.Windows.Forms.CheckBox();
            this.txtFinalHotStart = new FOG.Common.Controls.FilePathControl();
            this.txtResultsFile = new FOG.Common.Controls.FilePathControl();
            this.dtReportTimeStep = new System.Windows.Forms.DateTimePicker();
            this.btnTransferFromSimulation = new System.Windows.Forms.Button();
            this.dtReportEnd = new System.Windows.Forms.DateTimePicker();
            this.dtReportStart = new System.Windows.Forms.DateTimePicker();
            this.tpOutputCurves = new System.Windows.Forms.TabPage();
            this.pnlCurves = new System.Windows.Forms.Panel();
            this.cbGroupCurves = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.lbGroupsCurves = new System.Windows.Forms.Label();
            this.dgvSourceCurves = new System.Windows.Forms.DataGridView();
            this.colCurveName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurveIsManhole = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCurveComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurvePlaningStatus = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnUnselectCurve = new System.Windows.Forms.Button();
            this.btnSelectCurve = new System.Windows.Forms.Button();
            this.dgvSelectedCurves = new System.Windows.Forms.DataGridView();
            this.colCurvesSelectedName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurvesSelectedIsManhole = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCurvesSelectedComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkCurvesForAllItems = new System.Windows.Forms.CheckBox();
            this.tpDiagrams = new System.Windows.Forms.TabPage();
            this.cbGroupDiagrams = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.labelGroupsDiagrams = new System.Windows.Forms.Label();
            this.btnUnselectDiagram = new System.Windows.Forms.Button();
            this.btnSelectDiagram = new System.Windows.Forms.Button();
            this.dgvSourceDiagrams = new System.Windows.Forms.DataGridView();
            this.colDiagramName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiagramIsManhole = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDiagramComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiagramPlanningStatus = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvTargetDiagrams = new System.Windows.Forms.DataGridView();
            this.colSelectedDiagramName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelectedDiagramIsManhole = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSelectedDiagramNameComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtComments2 = new FOG.Common.FOGTextControl(this.components);
            this.txtComments1 = new FOG.Common.FOGTextControl(this.components);
            this.txtUserName = new FOG.Common.FOGTextControl(this.components);
            this.btnSimulation = new System.Windows.Forms.Button();
            this.txtId = new FOG.Common.FOGTextControl(this.components);
            this.pnlListToolbar = new System.Windows.Forms.Panel();
            this.lbItems = new System.Windows.Forms.ListBox();

            label1 = new System.Windows.Forms.Label();
            lblIgnoreTimePatterns = new System.Windows.Forms.Label();
            lblHystemParmeterSet = new System.Windows.Forms.Label();
            lblEvaporation = new System.Windows.Forms.Label();
            lblQualitySimulation = new System.Windows.Forms.Label();
            lblSimulationEnd = new System.Windows.Forms.Label();
            lblSimulationStart = new System.Windows.Forms.Label();
            lblSubnetSourceElements = new System.Windows.Forms.Label();
            lblSelectedSubnetItems = new System.Windows.Forms.Label();
            lblSubnetOutputTimeStepUnits = new System.Windows.Forms.Label();
            lblSubnetOutputStart = new System.Windows.Forms.Label();
            lblSubnetOutputTimeStep = new System.Windows.Forms.Label();
            lblSimulationEndWaveCaption = new System.Windows.Forms.Label();
            lblSimulationStartWaveCaption = new System.Windows.Forms.Label();
            lbGlobalManholeSurfaceArea = new System.Windows.Forms.Label();
            lblGlobalManholeSurfaceArea = new System.Windows.Forms.Label();
            lbManholeSurfaceCalculation = new System.Windows.Forms.Label();
            lblGlobalManholeOverflowAreaUnits = new System.Windows.Forms.Label();
            lblGlobalManholeOverflowArea = new System.Windows.Forms.Label();
            lblManholeOverflowAreaType = new System.Windows.Forms.Label();
            lblPressmannSlot = new System.Windows.Forms.Label();
            lblReturnOverflow = new System.Windows.Forms.Label();
            lblDampingOfAccelerationTerms = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            lbTerminationToleranceIterationUnit = new System.Windows.Forms.Label();
            lbTerminationToleranceIteration = new System.Windows.Forms.Label();
            lbMaxIterations = new System.Windows.Forms.Label();
            lblSkipStableState = new System.Windows.Forms.Label();
            lblTimeStepPipeExtensionUnits = new System.Windows.Forms.Label();
            lblMinPipeLengthUnits = new System.Windows.Forms.Label();
            lblMinTimeStepUnits = new System.Windows.Forms.Label();
            lblMinTimeStep = new System.Windows.Forms.Label();
            lblCourantFactor = new System.Windows.Forms.Label();
            lblmaxTimeStepUnit = new System.Windows.Forms.Label();
            lblVariableTimeStep = new System.Windows.Forms.Label();
            lblScreenOutput = new System.Windows.Forms.Label();
            lblFinalHotStart = new System.Windows.Forms.Label();
            lblResultsFile = new System.Windows.Forms.Label();
            lblReportTimeStep = new System.Windows.Forms.Label();
            lblReportEnd = new System.Windows.Forms.Label();
            lblReportStart = new System.Windows.Forms.Label();
            lblAvailabeCurves = new System.Windows.Forms.Label();
            lblSelectedCurves = new System.Windows.Forms.Label();
            lblCurvesForAllItems = new System.Windows.Forms.Label();
            lbAvailableDiagrams = new System.Windows.Forms.Label();
            lbSelectedDiagrams = new System.Windows.Forms.Label();
            lblComments2 = new System.Windows.Forms.Label();
            lblComments1 = new System.Windows.Forms.Label();
            lblUserName = new System.Windows.Forms.Label();
            lblName = new System.Windows.Forms.Label();

            this.gbParameters.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.tpSimulation.SuspendLayout();
            this.gbDryWeatherInflow.SuspendLayout();
            this.pnlDryWeatherInflow.SuspendLayout();
            this.gbWaterDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slFromToManhole)).BeginInit();
            this.gbSurfaceInflow.SuspendLayout();
            this.pnlSurfaceInflow.SuspendLayout();
            this.tpDryWeather.SuspendLayout();
            this.pnlDryWeatherFlow.SuspendLayout();
            this.gbExpertDryWeather.SuspendLayout();
            this.gbDryWeatherTimeStep.SuspendLayout();
            this.pnlDryWeatherTimeStep.SuspendLayout();
            this.gbDryWeatherTerminationCriteria.SuspendLayout();
            this.tpWave.SuspendLayout();
            this.pnlWaveOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubnetSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubnetSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaveFiles)).BeginInit();
            this.tpPressureOverflow.SuspendLayout();
            this.pnlOverflowArea.SuspendLayout();
            this.pnlGlobalmanholeOverflowArea.SuspendLayout();
            this.tpAlgorithm.SuspendLayout();
            this.gbExpert.SuspendLayout();
            this.pnlTimeStepPipeExtension.SuspendLayout();
            this.pnlMinPipeLength.SuspendLayout();
            this.pnlMinTimeStep.SuspendLayout();
            this.tpResults.SuspendLayout();
            this.tpOutputCurves.SuspendLayout();
            this.pnlCurves.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceCurves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedCurves)).BeginInit();
            this.tpDiagrams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceDiagrams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTargetDiagrams)).BeginInit();
            this.pnlListToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            this.toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            // 
            // lblIgnoreTimePatterns
            // 
            resources.ApplyResources(lblIgnoreTimePatterns, "lblIgnoreTimePatterns");
            lblIgnoreTimePatterns.Name = "lblIgnoreTimePatterns";
            this.toolTip.SetToolTip(lblIgnoreTimePatterns, resources.GetString("lblIgnoreTimePatterns.ToolTip"));
            // 
            // lblHystemParmeterSet
            // 
            resources.ApplyResources(lblHystemParmeterSet, "lblHystemParmeterSet");
            lblHystemParmeterSet.Name = "lblHystemParmeterSet";
            this.toolTip.SetToolTip(lblHystemParmeterSet, resources.GetString("lblHystemParmeterSet.ToolTip"));
            // 
            // lblEvaporation
            // 
            resources.ApplyResources(lblEvaporation, "lblEvaporation");
            lblEvaporation.Name = "lblEvaporation";
            this.toolTip.SetToolTip(lblEvaporation, resources.GetString("lblEvaporation.ToolTip"));
            // 
            // lblQualitySimulation
            // 
            resources.ApplyResources(lblQualitySimulation, "lblQualitySimulation");
            lblQualitySimulation.Name = "lblQualitySimulation";
            this.toolTip.SetToolTip(lblQualitySimulation, resources.GetString("lblQualitySimulation.ToolTip"));
            // 
            // lblSimulationEnd
            // 
            resources.ApplyResources(lblSimulationEnd, "lblSimulationEnd");
            lblSimulationEnd.Name = "lblSimulationEnd";
            this.toolTip.SetToolTip(lblSimulationEnd, resources.GetString("lblSimulationEnd.ToolTip"));
            // 
            // lblSimulationStart
            // 
            resources.ApplyResources(lblSimulationStart, "lblSimulationStart");
            lblSimulationStart.Name = "lblSimulationStart";
            this.toolTip.SetToolTip(lblSimulationStart, resources.GetString("lblSimulationStart.ToolTip"));
            // 
            // lblSubnetSourceElements
            // 
            resources.ApplyResources(lblSubnetSourceElements, "lblSubnetSourceElements");
            lblSubnetSourceElements.Name = "lblSubnetSourceElements";
            this.toolTip.SetToolTip(lblSubnetSourceElements, resources.GetString("lblSubnetSourceElements.ToolTip"));
            // 
            // lblSelectedSubnetItems
            // 
            resources.ApplyResources(lblSelectedSubnetItems, "lblSelectedSubnetItems");
            lblSelectedSubnetItems.Name = "lblSelectedSubnetItems";
            this.toolTip.SetToolTip(lblSelectedSubnetItems, resources.GetString("lblSelectedSubnetItems.ToolTip"));
            // 
            // lblSubnetOutputTimeStepUnits
            // 
            resources.ApplyResources(lblSubnetOutputTimeStepUnits, "lblSubnetOutputTimeStepUnits");
            lblSubnetOutputTimeStepUnits.Name = "lblSubnetOutputTimeStepUnits";
            this.toolTip.SetToolTip(lblSubnetOutputTimeStepUnits, resources.GetString("lblSubnetOutputTimeStepUnits.ToolTip"));
            // 
            // lblSubnetOutputStart
            // 
            resources.ApplyResources(lblSubnetOutputStart, "lblSubnetOutputStart");
            lblSubnetOutputStart.Name = "lblSubnetOutputStart";
            this.toolTip.SetToolTip(lblSubnetOutputStart, resources.GetString("lblSubnetOutputStart.ToolTip"));
            // 
            // lblSubnetOutputTimeStep
            // 
            resources.ApplyResources(lblSubnetOutputTimeStep, "lblSubnetOutputTimeStep");
            lblSubnetOutputTimeStep.Name = "lblSubnetOutputTimeStep";
            this.toolTip.SetToolTip(lblSubnetOutputTimeStep, resources.GetString("lblSubnetOutputTimeStep.ToolTip"));
            // 
            // lblSimulationEndWaveCaption
            // 
            resources.ApplyResources(lblSimulationEndWaveCaption, "lblSimulationEndWaveCaption");
            lblSimulationEndWaveCaption.Name = "lblSimulationEndWaveCaption";
            this.toolTip.SetToolTip(lblSimulationEndWaveCaption, resources.GetString("lblSimulationEndWaveCaption.ToolTip"));
            // 
            // lblSimulationStartWaveCaption
            // 
            resources.ApplyResources(lblSimulationStartWaveCaption, "lblSimulationStartWaveCaption");
            lblSimulationStartWaveCaption.Name = "lblSimulationStartWaveCaption";
            this.toolTip.SetToolTip(lblSimulationStartWaveCaption, resources.GetString("lblSimulationStartWaveCaption.ToolTip"));
            // 
            // lbGlobalManholeSurfaceArea
            // 
            resources.ApplyResources(lbGlobalManholeSurfaceArea, "lbGlobalManholeSurfaceArea");
            lbGlobalManholeSurfaceArea.Name = "lbGlobalManholeSurfaceArea";
            this.toolTip.SetToolTip(lbGlobalManholeSurfaceArea, resources.GetString("lbGlobalManholeSurfaceArea.ToolTip"));
            // 
            // lblGlobalManholeSurfaceArea
            // 
            resources.ApplyResources(lblGlobalManholeSurfaceArea, "lblGlobalManholeSurfaceArea");
            lblGlobalManholeSurfaceArea.Name = "lblGlobalManholeSurfaceArea";
            this.toolTip.SetToolTip(lblGlobalManholeSurfaceArea, resources.GetString("lblGlobalManholeSurfaceArea.ToolTip"));
            // 
            // lbManholeSurfaceCalculation
            // 
            resources.ApplyResources(lbManholeSurfaceCalculation, "lbManholeSurfaceCalculation");
            lbManholeSurfaceCalculation.Name = "lbManholeSurfaceCalculation";
            this.toolTip.SetToolTip(lbManholeSurfaceCalculation, resources.GetString("lbManholeSurfaceCalculation.ToolTip"));
            // 
            // lblGlobalManholeOverflowAreaUnits
            // 
            resources.ApplyResources(lblGlobalManholeOverflowAreaUnits, "lblGlobalManholeOverflowAreaUnits");
            lblGlobalManholeOverflowAreaUnits.Name = "lblGlobalManholeOverflowAreaUnits";
            this.toolTip.SetToolTip(lblGlobalManholeOverflowAreaUnits, resources.GetString("lblGlobalManholeOverflowAreaUnits.ToolTip"));
            // 
            // lblGlobalManholeOverflowArea
            // 
            resources.ApplyResources(lblGlobalManholeOverflowArea, "lblGlobalManholeOverflowArea");
            lblGlobalManholeOverflowArea.Name = "lblGlobalManholeOverflowArea";
            this.toolTip.SetToolTip(lblGlobalManholeOverflowArea, resources.GetString("lblGlobalManholeOverflowArea.ToolTip"));
            // 
            // lblManholeOverflowAreaType
            // 
            resources.ApplyResources(lblManholeOverflowAreaType, "lblManholeOverflowAreaType");
            lblManholeOverflowAreaType.Name = "lblManholeOverflowAreaType";
            this.toolTip.SetToolTip(lblManholeOverflowAreaType, resources.GetString("lblManholeOverflowAreaType.ToolTip"));
            // 
            // lblPressmannSlot
            // 
            resources.ApplyResources(lblPressmannSlot, "lblPressmannSlot");
            lblPressmannSlot.Name = "lblPressmannSlot";
            this.toolTip.SetToolTip(lblPressmannSlot, resources.GetString("lblPressmannSlot.ToolTip"));
            // 
            // lblReturnOverflow
            // 
            resources.ApplyResources(lblReturnOverflow, "lblReturnOverflow");
            lblReturnOverflow.Name = "lblReturnOverflow";
            this.toolTip.SetToolTip(lblReturnOverflow, resources.GetString("lblReturnOverflow.ToolTip"));
            // 
            // lblDampingOfAccelerationTerms
            // 
            resources.ApplyResources(lblDampingOfAccelerationTerms, "lblDampingOfAccelerationTerms");
            lblDampingOfAccelerationTerms.Name = "lblDampingOfAccelerationTerms";
            this.toolTip.SetToolTip(lblDampingOfAccelerationTerms, resources.GetString("lblDampingOfAccelerationTerms.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            this.toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // lbTerminationToleranceIterationUnit
            // 
            resources.ApplyResources(lbTerminationToleranceIterationUnit, "lbTerminationToleranceIterationUnit");
            lbTerminationToleranceIterationUnit.Name = "lbTerminationToleranceIterationUnit";
            this.toolTip.SetToolTip(lbTerminationToleranceIterationUnit, resources.GetString("lbTerminationToleranceIterationUnit.ToolTip"));
            // 
            // lbTerminationToleranceIteration
            // 
            resources.ApplyResources(lbTerminationToleranceIteration, "lbTerminationToleranceIteration");
            lbTerminationToleranceIteration.Name = "lbTerminationToleranceIteration";
            this.toolTip.SetToolTip(lbTerminationToleranceIteration, resources.GetString("lbTerminationToleranceIteration.ToolTip"));
            // 
            // lbMaxIterations
            // 
            resources.ApplyResources(lbMaxIterations, "lbMaxIterations");
            lbMaxIterations.Name = "lbMaxIterations";
            this.toolTip.SetToolTip(lbMaxIterations, resources.GetString("lbMaxIterations.ToolTip"));
            // 
            // lblSkipStableState
            // 
            resources.ApplyResources(lblSkipStableState, "lblSkipStableState");
            lblSkipStableState.Name = "lblSkipStableState";
            this.toolTip.SetToolTip(lblSkipStableState, resources.GetString("lblSkipStableState.ToolTip"));
            // 
            // lblTimeStepPipeExtensionUnits
            // 
            resources.ApplyResources(lblTimeStepPipeExtensionUnits, "lblTimeStepPipeExtensionUnits");
            lblTimeStepPipeExtensionUnits.Name = "lblTimeStepPipeExtensionUnits";
            this.toolTip.SetToolTip(lblTimeStepPipeExtensionUnits, resources.GetString("lblTimeStepPipeExtensionUnits.ToolTip"));
            // 
            // lblMinPipeLengthUnits
            // 
            resources.ApplyResources(lblMinPipeLengthUnits, "lblMinPipeLengthUnits");
            lblMinPipeLengthUnits.Name = "lblMinPipeLengthUnits";
            this.toolTip.SetToolTip(lblMinPipeLengthUnits, resources.GetString("lblMinPipeLengthUnits.ToolTip"));
            // 
            // lblMinTimeStepUnits
            // 
            resources.ApplyResources(lblMinTimeStepUnits, "lblMinTimeStepUnits");
            lblMinTimeStepUnits.Name = "lblMinTimeStepUnits";
            this.toolTip.SetToolTip(lblMinTimeStepUnits, resources.GetString("lblMinTimeStepUnits.ToolTip"));
            // 
            // lblMinTimeStep
            // 
            resources.ApplyResources(lblMinTimeStep, "lblMinTimeStep");
            lblMinTimeStep.Name = "lblMinTimeStep";
            this.toolTip.SetToolTip(lblMinTimeStep, resources.GetString("lblMinTimeStep.ToolTip"));
            // 
            // lblCourantFactor
            // 
            resources.ApplyResources(lblCourantFactor, "lblCourantFactor");
            lblCourantFactor.Name = "lblCourantFactor";
            this.toolTip.SetToolTip(lblCourantFactor, resources.GetString("lblCourantFactor.ToolTip"));
            // 
            // lblmaxTimeStepUnit
            // 
            resources.ApplyResources(lblmaxTimeStepUnit, "lblmaxTimeStepUnit");
            lblmaxTimeStepUnit.Name = "lblmaxTimeStepUnit";
            this.toolTip.SetToolTip(lblmaxTimeStepUnit, resources.GetString("lblmaxTimeStepUnit.ToolTip"));
            // 
            // lblVariableTimeStep
            // 
            resources.ApplyResources(lblVariableTimeStep, "lblVariableTimeStep");
            lblVariableTimeStep.Name = "lblVariableTimeStep";
            this.toolTip.SetToolTip(lblVariableTimeStep, resources.GetString("lblVariableTimeStep.ToolTip"));
            // 
            // lblScreenOutput
            // 
            resources.ApplyResources(lblScreenOutput, "lblScreenOutput");
            lblScreenOutput.Name = "lblScreenOutput";
            this.toolTip.SetToolTip(lblScreenOutput, resources.GetString("lblScreenOutput.ToolTip"));
            // 
            // lblFinalHotStart
            // 
            resources.ApplyResources(lblFinalHotStart, "lblFinalHotStart");
            lblFinalHotStart.Name = "lblFinalHotStart";
            this.toolTip.SetToolTip(lblFinalHotStart, resources.GetString("lblFinalHotStart.ToolTip"));
            // 
            // lblResultsFile
            // 
            resources.ApplyResources(lblResultsFile, "lblResultsFile");
            lblResultsFile.Name = "lblResultsFile";
            this.toolTip.SetToolTip(lblResultsFile, resources.GetString("lblResultsFile.ToolTip"));
            // 
            // lblReportTimeStep
            // 
            resources.ApplyResources(lblReportTimeStep, "lblReportTimeStep");
            lblReportTimeStep.Name = "lblReportTimeStep";
            this.toolTip.SetToolTip(lblReportTimeStep, resources.GetString("lblReportTimeStep.ToolTip"));
            // 
            // lblReportEnd
            // 
            resources.ApplyResources(lblReportEnd, "lblReportEnd");
            lblReportEnd.Name = "lblReportEnd";
            this.toolTip.SetToolTip(lblReportEnd, resources.GetString("lblReportEnd.ToolTip"));
            // 
            // lblReportStart
            // 
            resources.ApplyResources(lblReportStart, "lblReportStart");
            lblReportStart.Name = "lblReportStart";
            this.toolTip.SetToolTip(lblReportStart, resources.GetString("lblReportStart.ToolTip"));
            // 
            // lblAvailabeCurves
            // 
            resources.ApplyResources(lblAvailabeCurves, "lblAvailabeCurves");
            lblAvailabeCurves.Name = "lblAvailabeCurves";
            this.toolTip.SetToolTip(lblAvailabeCurves, resources.GetString("lblAvailabeCurves.ToolTip"));
            // 
            // lblSelectedCurves
            // 
            resources.ApplyResources(lblSelectedCurves, "lblSelectedCurves");
            lblSelectedCurves.Name = "lblSelectedCurves";
            this.toolTip.SetToolTip(lblSelectedCurves, resources.GetString("lblSelectedCurves.ToolTip"));
            // 
            // lblCurvesForAllItems
            // 
            resources.ApplyResources(lblCurvesForAllItems, "lblCurvesForAllItems");
            lblCurvesForAllItems.Name = "lblCurvesForAllItems";
            this.toolTip.SetToolTip(lblCurvesForAllItems, resources.GetString("lblCurvesForAllItems.ToolTip"));
            // 
            // lbAvailableDiagrams
            // 
            resources.ApplyResources(lbAvailableDiagrams, "lbAvailableDiagrams");
            lbAvailableDiagrams.Name = "lbAvailableDiagrams";
            this.toolTip.SetToolTip(lbAvailableDiagrams, resources.GetString("lbAvailableDiagrams.ToolTip"));
            // 
            // lbSelectedDiagrams
            // 
            resources.ApplyResources(lbSelectedDiagrams, "lbSelectedDiagrams");
            lbSelectedDiagrams.Name = "lbSelectedDiagrams";
            this.toolTip.SetToolTip(lbSelectedDiagrams, resources.GetString("lbSelectedDiagrams.ToolTip"));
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
            this.imageList.Images.SetKeyName(9, "ToLeft.bmp");
            this.imageList.Images.SetKeyName(10, "ToRight.bmp");
            this.imageList.Images.SetKeyName(11, "copy.png");
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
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
            // gbParameters
            // 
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
            resources.ApplyResources(this.gbParameters, "gbParameters");
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.TabStop = false;
            this.toolTip.SetToolTip(this.gbParameters, resources.GetString("gbParameters.ToolTip"));
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.tpSimulation);
            this.tabParameters.Controls.Add(this.tpDryWeather);
            this.tabParameters.Controls.Add(this.tpWave);
            this.tabParameters.Controls.Add(this.tpPressureOverflow);
            this.tabParameters.Controls.Add(this.tpAlgorithm);
            this.tabParameters.Controls.Add(this.tpResults);
            this.tabParameters.Controls.Add(this.tpOutputCurves);
            this.tabParameters.Controls.Add(this.tpDiagrams);
            resources.ApplyResources(this.tabParameters, "tabParameters");
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabParameters, resources.GetString("tabParameters.ToolTip"));
            // 
            // tpSimulation
            // 
            this.tpSimulation.Controls.Add(this.gbDryWeatherInflow);
            this.tpSimulation.Controls.Add(this.gbSurfaceInflow);
            this.tpSimulation.Controls.Add(this.cmbEvaporation);
            this.tpSimulation.Controls.Add(lblEvaporation);
            this.tpSimulation.Controls.Add(this.cmbGroupToSimulate);
            this.tpSimulation.Controls.Add(this.label3);
            this.tpSimulation.Controls.Add(this.lblPollutionLoadConcentration);
            this.tpSimulation.Controls.Add(this.chkPollutionLoadConcentration);
            this.tpSimulation.Controls.Add(this.chkQualitySimulation);
            this.tpSimulation.Controls.Add(lblQualitySimulation);
            this.tpSimulation.Controls.Add(this.dtSimulationEnd);
            this.tpSimulation.Controls.Add(lblSimulationEnd);
            this.tpSimulation.Controls.Add(this.dtSimulationStart);
            this.tpSimulation.Controls.Add(lblSimulationStart);
            resources.ApplyResources(this.tpSimulation, "tpSimulation");
            this.tpSimulation.Name = "tpSimulation";
            this.toolTip.SetToolTip(this.tpSimulation, resources.GetString("tpSimulation.ToolTip"));
            this.tpSimulation.UseVisualStyleBackColor = true;
            // 
            // gbDryWeatherInflow
            // 
            this.gbDryWeatherInflow.Controls.Add(this.pnlDryWeatherInflow);
            this.gbDryWeatherInflow.Controls.Add(this.chkDryWeatherSimulation);
            resources.ApplyResources(this.gbDryWeatherInflow, "gbDryWeatherInflow");
            this.gbDryWeatherInflow.Name = "gbDryWeatherInflow";
            this.gbDryWeatherInflow.TabStop = false;
            this.toolTip.SetToolTip(this.gbDryWeatherInflow, resources.GetString("gbDryWeatherInflow.ToolTip"));
            // 
            // pnlDryWeatherInflow
            // 
            this.pnlDryWeatherInflow.Controls.Add(this.gbWaterDistribution);
            this.pnlDryWeatherInflow.Controls.Add(lblIgnoreTimePatterns);
            this.pnlDryWeatherInflow.Controls.Add(this.chkIgnoreTimePatterns);
            resources.ApplyResources(this.pnlDryWeatherInflow, "pnlDryWeatherInflow");
            this.pnlDryWeatherInflow.Name = "pnlDryWeatherInflow";
            this.toolTip.SetToolTip(this.pnlDryWeatherInflow, resources.GetString("pnlDryWeatherInflow.ToolTip"));
            // 
            // gbWaterDistribution
            // 
            this.gbWaterDistribution.Controls.Add(this.lblManholeBelow);
            this.gbWaterDistribution.Controls.Add(this.lblManholeAbove);
            this.gbWaterDistribution.Controls.Add(this.lblToManholePercent);
            this.gbWaterDistribution.Controls.Add(this.lblFromPercent);
            this.gbWaterDistribution.Controls.Add(this.slFromToManhole);
            this.gbWaterDistribution.Controls.Add(this.nmPercentToToManhole);
            this.gbWaterDistribution.Controls.Add(this.nmPercentToFromManhole);
            resources.ApplyResources(this.gbWaterDistribution, "gbWaterDistribution");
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
            this.slFromToManhole.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.slFromToManhole.LargeChange = 10;
            this.slFromToManhole.Maximum = 100;
            resources.ApplyResources(this.slFromToManhole, "slFromToManhole");
            this.slFromToManhole.Name = "slFromToManhole";
            this.slFromToManhole.TickFrequency = 10;
            this.toolTip.SetToolTip(this.slFromToManhole, resources.GetString("slFromToManhole.ToolTip"));
            // 
            // nmPercentToToManhole
            // 
            this.nmPercentToToManhole.Max = ((object)(1000000D));
            this.nmPercentToToManhole.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmPercentToToManhole, "nmPercentToToManhole");
            this.nmPercentToToManhole.Name = "nmPercentToToManhole";
            this.nmPercentToToManhole.Precision = -1;
            this.toolTip.SetToolTip(this.nmPercentToToManhole, resources.GetString("nmPercentToToManhole.ToolTip"));
            this.nmPercentToToManhole.Value = null;
            // 
            // nmPercentToFromManhole
            // 
            this.nmPercentToFromManhole.Max = ((object)(1000000D));
            this.nmPercentToFromManhole.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmPercentToFromManhole, "nmPercentToFromManhole");
            this.nmPercentToFromManhole.Name = "nmPercentToFromManhole";
            this.nmPercentToFromManhole.Precision = -1;
            this.toolTip.SetToolTip(this.nmPercentToFromManhole, resources.GetString("nmPercentToFromManhole.ToolTip"));
            this.nmPercentToFromManhole.Value = null;
            // 
            // chkIgnoreTimePatterns
            // 
            resources.ApplyResources(this.chkIgnoreTimePatterns, "chkIgnoreTimePatterns");
            this.chkIgnoreTimePatterns.Name = "chkIgnoreTimePatterns";
            this.toolTip.SetToolTip(this.chkIgnoreTimePatterns, resources.GetString("chkIgnoreTimePatterns.ToolTip"));
            this.chkIgnoreTimePatterns.UseVisualStyleBackColor = true;
            // 
            // chkDryWeatherSimulation
            // 
            resources.ApplyResources(this.chkDryWeatherSimulation, "chkDryWeatherSimulation");
            this.chkDryWeatherSimulation.Name = "chkDryWeatherSimulation";
            this.toolTip.SetToolTip(this.chkDryWeatherSimulation, resources.GetString("chkDryWeatherSimulation.ToolTip"));
            this.chkDryWeatherSimulation.UseVisualStyleBackColor = true;
            this.chkDryWeatherSimulation.CheckedChanged += new System.EventHandler(this.chkDryWeatherSimulation_CheckedChanged);
            // 
            // gbSurfaceInflow
            // 
            this.gbSurfaceInflow.Controls.Add(this.pnlSurfaceInflow);
            this.gbSurfaceInflow.Controls.Add(this.chkSurfaceInflow);
            resources.ApplyResources(this.gbSurfaceInflow, "gbSurfaceInflow");
            this.gbSurfaceInflow.Name = "gbSurfaceInflow";
            this.gbSurfaceInflow.TabStop = false;
            this.toolTip.SetToolTip(this.gbSurfaceInflow, resources.GetString("gbSurfaceInflow.ToolTip"));
            // 
            // pnlSurfaceInflow
            // 
            this.pnlSurfaceInflow.Controls.Add(this.cmbHystemParameterSet);
            this.pnlSurfaceInflow.Controls.Add(this.btnTransferFromHystem);
            this.pnlSurfaceInflow.Controls.Add(lblHystemParmeterSet);
            resources.ApplyResources(this.pnlSurfaceInflow, "pnlSurfaceInflow");
            this.pnlSurfaceInflow.Name = "pnlSurfaceInflow";
            this.toolTip.SetToolTip(this.pnlSurfaceInflow, resources.GetString("pnlSurfaceInflow.ToolTip"));
            // 
            // cmbHystemParameterSet
            // 
            this.cmbHystemParameterSet.CanNullValue = true;
            this.cmbHystemParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHystemParameterSet.FormattingEnabled = true;
            this.cmbHystemParameterSet.Ids = null;
            resources.ApplyResources(this.cmbHystemParameterSet, "cmbHystemParameterSet");
            this.cmbHystemParameterSet.Name = "cmbHystemParameterSet";
            this.cmbHystemParameterSet.NullValue = "<null>";
            this.toolTip.SetToolTip(this.cmbHystemParameterSet, resources.GetString("cmbHystemParameterSet.ToolTip"));
            // 
            // btnTransferFromHystem
            // 
            resources.ApplyResources(this.btnTransferFromHystem, "btnTransferFromHystem");
            this.btnTransferFromHystem.Name = "btnTransferFromHystem";
            this.toolTip.SetToolTip(this.btnTransferFromHystem, resources.GetString("btnTransferFromHystem.ToolTip"));
            this.btnTransferFromHystem.UseVisualStyleBackColor = true;
            this.btnTransferFromHystem.Click += new System.EventHandler(this.btnTransferFromHystem_Click);
            // 
            // chkSurfaceInflow
            // 
            resources.ApplyResources(this.chkSurfaceInflow, "chkSurfaceInflow");
            this.chkSurfaceInflow.Name = "chkSurfaceInflow";
            this.toolTip.SetToolTip(this.chkSurfaceInflow, resources.GetString("chkSurfaceInflow.ToolTip"));
            this.chkSurfaceInflow.UseVisualStyleBackColor = true;
            this.chkSurfaceInflow.CheckedChanged += new System.EventHandler(this.chkSurfaceInflow_CheckedChanged);
            // 
            // cmbEvaporation
            // 
            this.cmbEvaporation.CanNullValue = true;
            this.cmbEvaporation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvaporation.FormattingEnabled = true;
            this.cmbEvaporation.Ids = null;
            resources.ApplyResources(this.cmbEvaporation, "cmbEvaporation");
            this.cmbEvaporation.Name = "cmbEvaporation";
            this.cmbEvaporation.NullValue = "<null>";
            this.toolTip.SetToolTip(this.cmbEvaporation, resources.GetString("cmbEvaporation.ToolTip"));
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
            this.toolTip.SetToolTip(this.cmbGroupToSimulate, resources.GetString("cmbGroupToSimulate.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // lblPollutionLoadConcentration
            // 
            resources.ApplyResources(this.lblPollutionLoadConcentration, "lblPollutionLoadConcentration");
            this.lblPollutionLoadConcentration.Name = "lblPollutionLoadConcentration";
            this.toolTip.SetToolTip(this.lblPollutionLoadConcentration, resources.GetString("lblPollutionLoadConcentration.ToolTip"));
            // 
            // chkPollutionLoadConcentration
            // 
            resources.ApplyResources(this.chkPollutionLoadConcentration, "chkPollutionLoadConcentration");
            this.chkPollutionLoadConcentration.Name = "chkPollutionLoadConcentration";
            this.toolTip.SetToolTip(this.chkPollutionLoadConcentration, resources.GetString("chkPollutionLoadConcentration.ToolTip"));
            this.chkPollutionLoadConcentration.UseVisualStyleBackColor = true;
            // 
            // chkQualitySimulation
            // 
            resources.ApplyResources(this.chkQualitySimulation, "chkQualitySimulation");
            this.chkQualitySimulation.Name = "chkQualitySimulation";
            this.toolTip.SetToolTip(this.chkQualitySimulation, resources.GetString("chkQualitySimulation.ToolTip"));
            this.chkQualitySimulation.UseVisualStyleBackColor = true;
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
            // tpDryWeather
            // 
            this.tpDryWeather.Controls.Add(this.pnlDryWeatherFlow);
            resources.ApplyResources(this.tpDryWeather, "tpDryWeather");
            this.tpDryWeather.Name = "tpDryWeather";
            this.toolTip.SetToolTip(this.tpDryWeather, resources.GetString("tpDryWeather.ToolTip"));
            this.tpDryWeather.UseVisualStyleBackColor = true;
            // 
            // pnlDryWeatherFlow
            // 
            this.pnlDryWeatherFlow.Controls.Add(this.gbExpertDryWeather);
            this.pnlDryWeatherFlow.Controls.Add(this.txtDryWeatherDuration);
            this.pnlDryWeatherFlow.Controls.Add(this.chkDryWeatherInitOnly);
            this.pnlDryWeatherFlow.Controls.Add(lblDryWeatherInitOnly);
            this.pnlDryWeatherFlow.Controls.Add(lblDryWeatherOutputFile);
            this.pnlDryWeatherFlow.Controls.Add(lblDryWeatherInputFile);
            this.pnlDryWeatherFlow.Controls.Add(this.txtDryWeatherOutputFile);
            this.pnlDryWeatherFlow.Controls.Add(this.txtDryWeatherInputFile);
            this.pnlDryWeatherFlow.Controls.Add(this.chkDryWeatherIdealPumps);
            this.pnlDryWeatherFlow.Controls.Add(lblDryWeatherIdealPumps);
            this.pnlDryWeatherFlow.Controls.Add(this.lblDryWeatehrDurationUnits);
            this.pnlDryWeatherFlow.Controls.Add(lblDryWeatherDuration);
            resources.ApplyResources(this.pnlDryWeatherFlow, "pnlDryWeatherFlow");
            this.pnlDryWeatherFlow.Name = "pnlDryWeatherFlow";
            this.toolTip.SetToolTip(this.pnlDryWeatherFlow, resources.GetString("pnlDryWeatherFlow.ToolTip"));
            // 
            // gbExpertDryWeather
            // 
            this.gbExpertDryWeather.Controls.Add(this.lblDryWeatherWithAbortCriteria);
            this.gbExpertDryWeather.Controls.Add(this.gbDryWeatherTimeStep);
            this.gbExpertDryWeather.Controls.Add(this.chkDryWeatherWithAbortCriteria);
            this.gbExpertDryWeather.Controls.Add(this.gbDryWeatherTerminationCriteria);
            resources.ApplyResources(this.gbExpertDryWeather, "gbExpertDryWeather");
            this.gbExpertDryWeather.Name = "gbExpertDryWeather";
            this.gbExpertDryWeather.TabStop = false;
            this.toolTip.SetToolTip(this.gbExpertDryWeather, resources.GetString("gbExpertDryWeather.ToolTip"));
            // 
            // lblDryWeatherWithAbortCriteria
            // 
            resources.ApplyResources(this.lblDryWeatherWithAbortCriteria, "lblDryWeatherWithAbortCriteria");
            this.lblDryWeatherWithAbortCriteria.Name = "lblDryWeatherWithAbortCriteria";
            this.toolTip.SetToolTip(this.lblDryWeatherWithAbortCriteria, resources.GetString("lblDryWeatherWithAbortCriteria.ToolTip"));
            // 
            // gbDryWeatherTimeStep
            // 
            this.gbDryWeatherTimeStep.Controls.Add(this.pnlDryWeatherTimeStep);
            this.gbDryWeatherTimeStep.Controls.Add(this.chkDryTimeStepSameAsSimulation);
            resources.ApplyResources(this.gbDryWeatherTimeStep, "gbDryWeatherTimeStep");
            this.gbDryWeatherTimeStep.Name = "gbDryWeatherTimeStep";
            this.gbDryWeatherTimeStep.TabStop = false;
            this.toolTip.SetToolTip(this.gbDryWeatherTimeStep, resources.GetString("gbDryWeatherTimeStep.ToolTip"));
            // 
            // pnlDryWeatherTimeStep
            // 
            this.pnlDryWeatherTimeStep.Controls.Add(this.nmDryWeatherTimeStep);
            this.pnlDryWeatherTimeStep.Controls.Add(this.lblDryTimeStepUnits);
            this.pnlDryWeatherTimeStep.Controls.Add(this.lblDryTimeStep);
            resources.ApplyResources(this.pnlDryWeatherTimeStep, "pnlDryWeatherTimeStep");
            this.pnlDryWeatherTimeStep.Name = "pnlDryWeatherTimeStep";
            this.toolTip.SetToolTip(this.pnlDryWeatherTimeStep, resources.GetString("pnlDryWeatherTimeStep.ToolTip"));
            // 
            // nmDryWeatherTimeStep
            // 
            this.nmDryWeatherTimeStep.Max = ((object)(1000000D));
            this.nmDryWeatherTimeStep.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmDryWeatherTimeStep, "nmDryWeatherTimeStep");
            this.nmDryWeatherTimeStep.Name = "nmDryWeatherTimeStep";
            this.nmDryWeatherTimeStep.Precision = -1;
            this.toolTip.SetToolTip(this.nmDryWeatherTimeStep, resources.GetString("nmDryWeatherTimeStep.ToolTip"));
            this.nmDryWeatherTimeStep.Value = null;
            // 
            // lblDryTimeStepUnits
            // 
            resources.ApplyResources(this.lblDryTimeStepUnits, "lblDryTimeStepUnits");
            this.lblDryTimeStepUnits.Name = "lblDryTimeStepUnits";
            this.toolTip.SetToolTip(this.lblDryTimeStepUnits, resources.GetString("lblDryTimeStepUnits.ToolTip"));
            // 
            // lblDryTimeStep
            // 
            resources.ApplyResources(this.lblDryTimeStep, "lblDryTimeStep");
            this.lblDryTimeStep.Name = "lblDryTimeStep";
            this.toolTip.SetToolTip(this.lblDryTimeStep, resources.GetString("lblDryTimeStep.ToolTip"));
            // 
            // chkDryTimeStepSameAsSimulation
            // 
            resources.ApplyResources(this.chkDryTimeStepSameAsSimulation, "chkDryTimeStepSameAsSimulation");
            this.chkDryTimeStepSameAsSimulation.Name = "chkDryTimeStepSameAsSimulation";
            this.toolTip.SetToolTip(this.chkDryTimeStepSameAsSimulation, resources.GetString("chkDryTimeStepSameAsSimulation.ToolTip"));
            this.chkDryTimeStepSameAsSimulation.UseVisualStyleBackColor = true;
            this.chkDryTimeStepSameAsSimulation.CheckedChanged += new System.EventHandler(this.chkDryTimeStepSameAsSimulation_CheckedChanged);
            // 
            // chkDryWeatherWithAbortCriteria
            // 
            resources.ApplyResources(this.chkDryWeatherWithAbortCriteria, "chkDryWeatherWithAbortCriteria");
            this.chkDryWeatherWithAbortCriteria.Name = "chkDryWeatherWithAbortCriteria";
            this.toolTip.SetToolTip(this.chkDryWeatherWithAbortCriteria, resources.GetString("chkDryWeatherWithAbortCriteria.ToolTip"));
            this.chkDryWeatherWithAbortCriteria.UseVisualStyleBackColor = true;
            // 
            // gbDryWeatherTerminationCriteria
            // 
            this.gbDryWeatherTerminationCriteria.Controls.Add(this.nmDryWeatherConstTimeSteps);
            this.gbDryWeatherTerminationCriteria.Controls.Add(this.lblDryWeatherConstTimeSteps);
            this.gbDryWeatherTerminationCriteria.Controls.Add(this.nmDryWeatherMinFlowChange);
            this.gbDryWeatherTerminationCriteria.Controls.Add(this.lblDryWeatherMinFlowChangeUnits);
            this.gbDryWeatherTerminationCriteria.Controls.Add(this.lblDryWeatherMinFlowChange);
            resources.ApplyResources(this.gbDryWeatherTerminationCriteria, "gbDryWeatherTerminationCriteria");
            this.gbDryWeatherTerminationCriteria.Name = "gbDryWeatherTerminationCriteria";
            this.gbDryWeatherTerminationCriteria.TabStop = false;
            this.toolTip.SetToolTip(this.gbDryWeatherTerminationCriteria, resources.GetString("gbDryWeatherTerminationCriteria.ToolTip"));
            // 
            // nmDryWeatherConstTimeSteps
            // 
            this.nmDryWeatherConstTimeSteps.DataType = FOG.Common.FogNumericControl.NumericType.Int;
            this.nmDryWeatherConstTimeSteps.Max = ((object)(2147483647));
            this.nmDryWeatherConstTimeSteps.Min = ((object)(-2147483648));
            resources.ApplyResources(this.nmDryWeatherConstTimeSteps, "nmDryWeatherConstTimeSteps");
            this.nmDryWeatherConstTimeSteps.Name = "nmDryWeatherConstTimeSteps";
            this.nmDryWeatherConstTimeSteps.Precision = -1;
            this.toolTip.SetToolTip(this.nmDryWeatherConstTimeSteps, resources.GetString("nmDryWeatherConstTimeSteps.ToolTip"));
            this.nmDryWeatherConstTimeSteps.Value = null;
            // 
            // lblDryWeatherConstTimeSteps
            // 
            resources.ApplyResources(this.lblDryWeatherConstTimeSteps, "lblDryWeatherConstTimeSteps");
            this.lblDryWeatherConstTimeSteps.Name = "lblDryWeatherConstTimeSteps";
            this.toolTip.SetToolTip(this.lblDryWeatherConstTimeSteps, resources.GetString("lblDryWeatherConstTimeSteps.ToolTip"));
            // 
            // nmDryWeatherMinFlowChange
            // 
            this.nmDryWeatherMinFlowChange.Max = ((object)(1000000D));
            this.nmDryWeatherMinFlowChange.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmDryWeatherMinFlowChange, "nmDryWeatherMinFlowChange");
            this.nmDryWeatherMinFlowChange.Name = "nmDryWeatherMinFlowChange";
            this.nmDryWeatherMinFlowChange.Precision = -1;
            this.toolTip.SetToolTip(this.nmDryWeatherMinFlowChange, resources.GetString("nmDryWeatherMinFlowChange.ToolTip"));
            this.nmDryWeatherMinFlowChange.Value = null;
            // 
            // lblDryWeatherMinFlowChangeUnits
            // 
            resources.ApplyResources(this.lblDryWeatherMinFlowChangeUnits, "lblDryWeatherMinFlowChangeUnits");
            this.lblDryWeatherMinFlowChangeUnits.Name = "lblDryWeatherMinFlowChangeUnits";
            this.toolTip.SetToolTip(this.lblDryWeatherMinFlowChangeUnits, resources.GetString("lblDryWeatherMinFlowChangeUnits.ToolTip"));
            // 
            // lblDryWeatherMinFlowChange
            // 
            resources.ApplyResources(this.lblDryWeatherMinFlowChange, "lblDryWeatherMinFlowChange");
            this.lblDryWeatherMinFlowChange.Name = "lblDryWeatherMinFlowChange";
            this.toolTip.SetToolTip(this.lblDryWeatherMinFlowChange, resources.GetString("lblDryWeatherMinFlowChange.ToolTip"));
            // 
            // txtDryWeatherDuration
            // 
            resources.ApplyResources(this.txtDryWeatherDuration, "txtDryWeatherDuration");
            this.txtDryWeatherDuration.Name = "txtDryWeatherDuration";
            this.toolTip.SetToolTip(this.txtDryWeatherDuration, resources.GetString("txtDryWeatherDuration.ToolTip"));
            // 
            // chkDryWeatherInitOnly
            // 
            resources.ApplyResources(this.chkDryWeatherInitOnly, "chkDryWeatherInitOnly");
            this.chkDryWeatherInitOnly.Name = "chkDryWeatherInitOnly";
            this.toolTip.SetToolTip(this.chkDryWeatherInitOnly, resources.GetString("chkDryWeatherInitOnly.ToolTip"));
            this.chkDryWeatherInitOnly.UseVisualStyleBackColor = true;
            // 
            // lblDryWeatherInitOnly
            // 
            resources.ApplyResources(this.lblDryWeatherInitOnly, "lblDryWeatherInitOnly");
            this.lblDryWeatherInitOnly.Name = "lblDryWeatherInitOnly";
            this.toolTip.SetToolTip(this.lblDryWeatherInitOnly, resources.GetString("lblDryWeatherInitOnly.ToolTip"));
            // 
            // lblDryWeatherOutputFile
            // 
            resources.ApplyResources(this.lblDryWeatherOutputFile, "lblDryWeatherOutputFile");
            this.lblDryWeatherOutputFile.Name = "lblDryWeatherOutputFile";
            this.toolTip.SetToolTip(this.lblDryWeatherOutputFile, resources.GetString("lblDryWeatherOutputFile.ToolTip"));
            // 
            // lblDryWeatherInputFile
            // 
            resources.ApplyResources(this.lblDryWeatherInputFile, "lblDryWeatherInputFile");
            this.lblDryWeatherInputFile.Name = "lblDryWeatherInputFile";
            this.toolTip.SetToolTip(this.lblDryWeatherInputFile, resources.GetString("lblDryWeatherInputFile.ToolTip"));
            // 
            // txtDryWeatherOutputFile
            // 
            this.txtDryWeatherOutputFile.AllowNotExistingFiles = true;
            this.txtDryWeatherOutputFile.DefaultExtension = ".dry";
            this.txtDryWeatherOutputFile.FilePath = " ";
            this.txtDryWeatherOutputFile.FileTypeName = "Dry weather output file";
            this.txtDryWeatherOutputFile.IsSaveDialog = true;
            resources.ApplyResources(this.txtDryWeatherOutputFile, "txtDryWeatherOutputFile");
            this.txtDryWeatherOutputFile.Name = "txtDryWeatherOutputFile";
            this.toolTip.SetToolTip(this.txtDryWeatherOutputFile, resources.GetString("txtDryWeatherOutputFile.ToolTip"));
            // 
            // txtDryWeatherInputFile
            // 
            this.txtDryWeatherInputFile.AllowNotExistingFiles = false;
            this.txtDryWeatherInputFile.DefaultExtension = ".*";
            this.txtDryWeatherInputFile.FilePath = " ";
            this.txtDryWeatherInputFile.FileTypeName = "Dry weather input file";
            this.txtDryWeatherInputFile.IsSaveDialog = false;
            resources.ApplyResources(this.txtDryWeatherInputFile, "txtDryWeatherInputFile");
            this.txtDryWeatherInputFile.Name = "txtDryWeatherInputFile";
            this.toolTip.SetToolTip(this.txtDryWeatherInputFile, resources.GetString("txtDryWeatherInputFile.ToolTip"));
            this.txtDryWeatherInputFile.Load += new System.EventHandler(this.txtDryWeatherInputFile_Load);
            // 
            // chkDryWeatherIdealPumps
            // 
            resources.ApplyResources(this.chkDryWeatherIdealPumps, "chkDryWeatherIdealPumps");
            this.chkDryWeatherIdealPumps.Name = "chkDryWeatherIdealPumps";
            this.toolTip.SetToolTip(this.chkDryWeatherIdealPumps, resources.GetString("chkDryWeatherIdealPumps.ToolTip"));
            this.chkDryWeatherIdealPumps.UseVisualStyleBackColor = true;
            // 
            // lblDryWeatherIdealPumps
            // 
            resources.ApplyResources(this.lblDryWeatherIdealPumps, "lblDryWeatherIdealPumps");
            this.lblDryWeatherIdealPumps.Name = "lblDryWeatherIdealPumps";
            this.toolTip.SetToolTip(this.lblDryWeatherIdealPumps, resources.GetString("lblDryWeatherIdealPumps.ToolTip"));
            // 
            // lblDryWeatehrDurationUnits
            // 
            resources.ApplyResources(this.lblDryWeatehrDurationUnits, "lblDryWeatehrDurationUnits");
            this.lblDryWeatehrDurationUnits.Name = "lblDryWeatehrDurationUnits";
            this.toolTip.SetToolTip(this.lblDryWeatehrDurationUnits, resources.GetString("lblDryWeatehrDurationUnits.ToolTip"));
            // 
            // lblDryWeatherDuration
            // 
            resources.ApplyResources(this.lblDryWeatherDuration, "lblDryWeatherDuration");
            this.lblDryWeatherDuration.Name = "lblDryWeatherDuration";
            this.toolTip.SetToolTip(this.lblDryWeatherDuration, resources.GetString("lblDryWeatherDuration.ToolTip"));
            // 
            // tpWave
            // 
            this.tpWave.Controls.Add(this.pnlWaveOutput);
            this.tpWave.Controls.Add(this.txtSubnetOutputFile);
            this.tpWave.Controls.Add(this.dgvWaveFiles);
            this.tpWave.Controls.Add(this.chkSubnetWaveOutput);
            resources.ApplyResources(this.tpWave, "tpWave");
            this.tpWave.Name = "tpWave";
            this.toolTip.SetToolTip(this.tpWave, resources.GetString("tpWave.ToolTip"));
            this.tpWave.UseVisualStyleBackColor = true;
            // 
            // pnlWaveOutput
            // 
            this.pnlWaveOutput.Controls.Add(lblSubnetSourceElements);
            this.pnlWaveOutput.Controls.Add(lblSelectedSubnetItems);
            this.pnlWaveOutput.Controls.Add(this.btnSubnetFromSelected);
            this.pnlWaveOutput.Controls.Add(this.btnSubnetToSelected);
            this.pnlWaveOutput.Controls.Add(this.dgvSubnetSource);
            this.pnlWaveOutput.Controls.Add(this.dgvSubnetSelected);
            this.pnlWaveOutput.Controls.Add(this.dtSubnetOutputStart);
            this.pnlWaveOutput.Controls.Add(this.nmSubnetOutputTimeStep);
            this.pnlWaveOutput.Controls.Add(lblSubnetOutputTimeStepUnits);
            this.pnlWaveOutput.Controls.Add(lblSubnetOutputStart);
            this.pnlWaveOutput.Controls.Add(lblSubnetOutputTimeStep);
            this.pnlWaveOutput.Controls.Add(this.lblSimulationEndWave);
            this.pnlWaveOutput.Controls.Add(this.lblSimulationStartWave);
            this.pnlWaveOutput.Controls.Add(lblSimulationEndWaveCaption);
            this.pnlWaveOutput.Controls.Add(lblSimulationStartWaveCaption);
            resources.ApplyResources(this.pnlWaveOutput, "pnlWaveOutput");
            this.pnlWaveOutput.Name = "pnlWaveOutput";
            this.toolTip.SetToolTip(this.pnlWaveOutput, resources.GetString("pnlWaveOutput.ToolTip"));
            // 
            // btnSubnetFromSelected
            // 
            this.btnSubnetFromSelected.ImageList = this.imageList;
            resources.ApplyResources(this.btnSubnetFromSelected, "btnSubnetFromSelected");
            this.btnSubnetFromSelected.Name = "btnSubnetFromSelected";
            this.toolTip.SetToolTip(this.btnSubnetFromSelected, resources.GetString("btnSubnetFromSelected.ToolTip"));
            this.btnSubnetFromSelected.UseVisualStyleBackColor = true;
            // 
            // btnSubnetToSelected
            // 
            this.btnSubnetToSelected.ImageList = this.imageList;
            resources.ApplyResources(this.btnSubnetToSelected, "btnSubnetToSelected");
            this.btnSubnetToSelected.Name = "btnSubnetToSelected";
            this.toolTip.SetToolTip(this.btnSubnetToSelected, resources.GetString("btnSubnetToSelected.ToolTip"));
            this.btnSubnetToSelected.UseVisualStyleBackColor = true;
            // 
            // dgvSubnetSource
            // 
            this.dgvSubnetSource.AllowUserToAddRows = false;
            this.dgvSubnetSource.AllowUserToDeleteRows = false;
            this.dgvSubnetSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubnetSource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSubnetName,
            this.colSubnetComments,
            this.colSubnetPlaningStatus});
            resources.ApplyResources(this.dgvSubnetSource, "dgvSubnetSource");
            this.dgvSubnetSource.Name = "dgvSubnetSource";
            this.dgvSubnetSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvSubnetSource, resources.GetString("dgvSubnetSource.ToolTip"));
            // 
            // colSubnetName
            // 
            this.colSubnetName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSubnetName.FillWeight = 76.28866F;
            resources.ApplyResources(this.colSubnetName, "colSubnetName");
            this.colSubnetName.Name = "colSubnetName";
            this.colSubnetName.ReadOnly = true;
            // 
            // colSubnetComments
            // 
            this.colSubnetComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSubnetComments.FillWeight = 123.7113F;
            resources.ApplyResources(this.colSubnetComments, "colSubnetComments");
            this.colSubnetComments.Name = "colSubnetComments";
            this.colSubnetComments.ReadOnly = true;
            // 
            // colSubnetPlaningStatus
            // 
            resources.ApplyResources(this.colSubnetPlaningStatus, "colSubnetPlaningStatus");
            this.colSubnetPlaningStatus.Name = "colSubnetPlaningStatus";
            this.colSubnetPlaningStatus.ReadOnly = true;
            // 
            // dgvSubnetSelected
            // 
            this.dgvSubnetSelected.AllowUserToAddRows = false;
            this.dgvSubnetSelected.AllowUserToDeleteRows = false;
            this.dgvSubnetSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubnetSelected.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSubnetSelectedName,
            this.colSubnetSelectedComments});
            resources.ApplyResources(this.dgvSubnetSelected, "dgvSubnetSelected");
            this.dgvSubnetSelected.Name = "dgvSubnetSelected";
            this.dgvSubnetSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvSubnetSelected, resources.GetString("dgvSubnetSelected.ToolTip"));
            // 
            // colSubnetSelectedName
            // 
            this.colSubnetSelectedName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSubnetSelectedName, "colSubnetSelectedName");
            this.colSubnetSelectedName.Name = "colSubnetSelectedName";
            this.colSubnetSelectedName.ReadOnly = true;
            // 
            // colSubnetSelectedComments
            // 
            this.colSubnetSelectedComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSubnetSelectedComments, "colSubnetSelectedComments");
            this.colSubnetSelectedComments.Name = "colSubnetSelectedComments";
            this.colSubnetSelectedComments.ReadOnly = true;
            // 
            // dtSubnetOutputStart
            // 
            resources.ApplyResources(this.dtSubnetOutputStart, "dtSubnetOutputStart");
            this.dtSubnetOutputStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSubnetOutputStart.Name = "dtSubnetOutputStart";
            this.toolTip.SetToolTip(this.dtSubnetOutputStart, resources.GetString("dtSubnetOutputStart.ToolTip"));
            // 
            // nmSubnetOutputTimeStep
            // 
            this.nmSubnetOutputTimeStep.Max = ((object)(1000000D));
            this.nmSubnetOutputTimeStep.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmSubnetOutputTimeStep, "nmSubnetOutputTimeStep");
            this.nmSubnetOutputTimeStep.Name = "nmSubnetOutputTimeStep";
            this.nmSubnetOutputTimeStep.Precision = -1;
            this.toolTip.SetToolTip(this.nmSubnetOutputTimeStep, resources.GetString("nmSubnetOutputTimeStep.ToolTip"));
            this.nmSubnetOutputTimeStep.Value = null;
            // 
            // lblSimulationEndWave
            // 
            resources.ApplyResources(this.lblSimulationEndWave, "lblSimulationEndWave");
            this.lblSimulationEndWave.Name = "lblSimulationEndWave";
            this.toolTip.SetToolTip(this.lblSimulationEndWave, resources.GetString("lblSimulationEndWave.ToolTip"));
            // 
            // lblSimulationStartWave
            // 
            resources.ApplyResources(this.lblSimulationStartWave, "lblSimulationStartWave");
            this.lblSimulationStartWave.Name = "lblSimulationStartWave";
            this.toolTip.SetToolTip(this.lblSimulationStartWave, resources.GetString("lblSimulationStartWave.ToolTip"));
            // 
            // txtSubnetOutputFile
            // 
            this.txtSubnetOutputFile.AllowNotExistingFiles = true;
            this.txtSubnetOutputFile.DefaultExtension = "*.wel";
            this.txtSubnetOutputFile.FilePath = "";
            this.txtSubnetOutputFile.FileTypeName = "Wellendatei";
            this.txtSubnetOutputFile.IsSaveDialog = true;
            resources.ApplyResources(this.txtSubnetOutputFile, "txtSubnetOutputFile");
            this.txtSubnetOutputFile.Name = "txtSubnetOutputFile";
            this.toolTip.SetToolTip(this.txtSubnetOutputFile, resources.GetString("txtSubnetOutputFile.ToolTip"));
            // 
            // dgvWaveFiles
            // 
            this.dgvWaveFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWaveFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWaveFile});
            resources.ApplyResources(this.dgvWaveFiles, "dgvWaveFiles");
            this.dgvWaveFiles.Name = "dgvWaveFiles";
            this.toolTip.SetToolTip(this.dgvWaveFiles, resources.GetString("dgvWaveFiles.ToolTip"));
            // 
            // colWaveFile
            // 
            this.colWaveFile.AutoComplete = false;
            this.colWaveFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colWaveFile, "colWaveFile");
            this.colWaveFile.Name = "colWaveFile";
            // 
            // chkSubnetWaveOutput
            // 
            resources.ApplyResources(this.chkSubnetWaveOutput, "chkSubnetWaveOutput");
            this.chkSubnetWaveOutput.Name = "chkSubnetWaveOutput";
            this.toolTip.SetToolTip(this.chkSubnetWaveOutput, resources.GetString("chkSubnetWaveOutput.ToolTip"));
            this.chkSubnetWaveOutput.UseVisualStyleBackColor = true;
            // 
            // tpPressureOverflow
            // 
            this.tpPressureOverflow.Controls.Add(this.numGlobalManholeSurfaceArea);
            this.tpPressureOverflow.Controls.Add(lbGlobalManholeSurfaceArea);
            this.tpPressureOverflow.Controls.Add(lblGlobalManholeSurfaceArea);
            this.tpPressureOverflow.Controls.Add(this.cmbManholeSurfaceCalculationMethod);
            this.tpPressureOverflow.Controls.Add(lbManholeSurfaceCalculation);
            this.tpPressureOverflow.Controls.Add(this.pnlOverflowArea);
            this.tpPressureOverflow.Controls.Add(this.chkPreissmanSlot);
            this.tpPressureOverflow.Controls.Add(lblPressmannSlot);
            this.tpPressureOverflow.Controls.Add(this.chkReturnOverflow);
            this.tpPressureOverflow.Controls.Add(lblReturnOverflow);
            resources.ApplyResources(this.tpPressureOverflow, "tpPressureOverflow");
            this.tpPressureOverflow.Name = "tpPressureOverflow";
            this.toolTip.SetToolTip(this.tpPressureOverflow, resources.GetString("tpPressureOverflow.ToolTip"));
            this.tpPressureOverflow.UseVisualStyleBackColor = true;
            // 
            // numGlobalManholeSurfaceArea
            // 
            this.numGlobalManholeSurfaceArea.Max = ((object)(1000000D));
            this.numGlobalManholeSurfaceArea.Min = ((object)(-1000000D));
            resources.ApplyResources(this.numGlobalManholeSurfaceArea, "numGlobalManholeSurfaceArea");
            this.numGlobalManholeSurfaceArea.Name = "numGlobalManholeSurfaceArea";
            this.numGlobalManholeSurfaceArea.Precision = -1;
            this.toolTip.SetToolTip(this.numGlobalManholeSurfaceArea, resources.GetString("numGlobalManholeSurfaceArea.ToolTip"));
            this.numGlobalManholeSurfaceArea.Value = null;
            // 
            // cmbManholeSurfaceCalculationMethod
            // 
            this.cmbManholeSurfaceCalculationMethod.CanNullValue = false;
            this.cmbManholeSurfaceCalculationMethod.Domain = null;
            this.cmbManholeSurfaceCalculationMethod.DomainNamesFilter = null;
            this.cmbManholeSurfaceCalculationMethod.DomainValuesFilter = null;
            this.cmbManholeSurfaceCalculationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManholeSurfaceCalculationMethod.FormattingEnabled = true;
            this.cmbManholeSurfaceCalculationMethod.MaxViewNames = 8;
            resources.ApplyResources(this.cmbManholeSurfaceCalculationMethod, "cmbManholeSurfaceCalculationMethod");
            this.cmbManholeSurfaceCalculationMethod.Name = "cmbManholeSurfaceCalculationMethod";
            this.cmbManholeSurfaceCalculationMethod.SelectedDomainIndex = -1;
            this.cmbManholeSurfaceCalculationMethod.SelectedDomainName = null;
            this.cmbManholeSurfaceCalculationMethod.SelectedDomainValue = null;
            this.toolTip.SetToolTip(this.cmbManholeSurfaceCalculationMethod, resources.GetString("cmbManholeSurfaceCalculationMethod.ToolTip"));
            // 
            // pnlOverflowArea
            // 
            this.pnlOverflowArea.Controls.Add(this.pnlGlobalmanholeOverflowArea);
            this.pnlOverflowArea.Controls.Add(this.cmbManholeOverflowAreaType);
            this.pnlOverflowArea.Controls.Add(lblManholeOverflowAreaType);
            resources.ApplyResources(this.pnlOverflowArea, "pnlOverflowArea");
            this.pnlOverflowArea.Name = "pnlOverflowArea";
            this.toolTip.SetToolTip(this.pnlOverflowArea, resources.GetString("pnlOverflowArea.ToolTip"));
            // 
            // pnlGlobalmanholeOverflowArea
            // 
            this.pnlGlobalmanholeOverflowArea.Controls.Add(this.nmGlobalManholeOverflowArea);
            this.pnlGlobalmanholeOverflowArea.Controls.Add(lblGlobalManholeOverflowAreaUnits);
            this.pnlGlobalmanholeOverflowArea.Controls.Add(lblGlobalManholeOverflowArea);
            resources.ApplyResources(this.pnlGlobalmanholeOverflowArea, "pnlGlobalmanholeOverflowArea");
            this.pnlGlobalmanholeOverflowArea.Name = "pnlGlobalmanholeOverflowArea";
            this.toolTip.SetToolTip(this.pnlGlobalmanholeOverflowArea, resources.GetString("pnlGlobalmanholeOverflowArea.ToolTip"));
            // 
            // nmGlobalManholeOverflowArea
            // 
            this.nmGlobalManholeOverflowArea.Max = ((object)(1000000D));
            this.nmGlobalManholeOverflowArea.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmGlobalManholeOverflowArea, "nmGlobalManholeOverflowArea");
            this.nmGlobalManholeOverflowArea.Name = "nmGlobalManholeOverflowArea";
            this.nmGlobalManholeOverflowArea.Precision = -1;
            this.toolTip.SetToolTip(this.nmGlobalManholeOverflowArea, resources.GetString("nmGlobalManholeOverflowArea.ToolTip"));
            this.nmGlobalManholeOverflowArea.Value = null;
            // 
            // cmbManholeOverflowAreaType
            // 
            this.cmbManholeOverflowAreaType.CanNullValue = false;
            this.cmbManholeOverflowAreaType.Domain = null;
            this.cmbManholeOverflowAreaType.DomainNamesFilter = null;
            this.cmbManholeOverflowAreaType.DomainValuesFilter = null;
            this.cmbManholeOverflowAreaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManholeOverflowAreaType.FormattingEnabled = true;
            this.cmbManholeOverflowAreaType.MaxViewNames = 8;
            resources.ApplyResources(this.cmbManholeOverflowAreaType, "cmbManholeOverflowAreaType");
            this.cmbManholeOverflowAreaType.Name = "cmbManholeOverflowAreaType";
            this.cmbManholeOverflowAreaType.SelectedDomainIndex = -1;
            this.cmbManholeOverflowAreaType.SelectedDomainName = null;
            this.cmbManholeOverflowAreaType.SelectedDomainValue = null;
            this.toolTip.SetToolTip(this.cmbManholeOverflowAreaType, resources.GetString("cmbManholeOverflowAreaType.ToolTip"));
            this.cmbManholeOverflowAreaType.SelectedIndexChanged += new System.EventHandler(this.cmbManholeOverflowAreaType_SelectedIndexChanged);
            // 
            // chkPreissmanSlot
            // 
            this.chkPreissmanSlot.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkPreissmanSlot, "chkPreissmanSlot");
            this.chkPreissmanSlot.Name = "chkPreissmanSlot";
            this.toolTip.SetToolTip(this.chkPreissmanSlot, resources.GetString("chkPreissmanSlot.ToolTip"));
            this.chkPreissmanSlot.UseVisualStyleBackColor = false;
            // 
            // chkReturnOverflow
            // 
            this.chkReturnOverflow.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkReturnOverflow, "chkReturnOverflow");
            this.chkReturnOverflow.Name = "chkReturnOverflow";
            this.toolTip.SetToolTip(this.chkReturnOverflow, resources.GetString("chkReturnOverflow.ToolTip"));
            this.chkReturnOverflow.UseVisualStyleBackColor = false;
            // 
            // tpAlgorithm
            // 
            this.tpAlgorithm.Controls.Add(this.chkMeasurementDataControlElements);
            this.tpAlgorithm.Controls.Add(lblTimeStep);
            this.tpAlgorithm.Controls.Add(this.gbExpert);
            this.tpAlgorithm.Controls.Add(this.pnlTimeStepPipeExtension);
            this.tpAlgorithm.Controls.Add(this.pnlMinPipeLength);
            this.tpAlgorithm.Controls.Add(this.chkTimeStepPipeExtension);
            this.tpAlgorithm.Controls.Add(this.chkMinPipeLength);
            this.tpAlgorithm.Controls.Add(this.pnlMinTimeStep);
            this.tpAlgorithm.Controls.Add(lblmaxTimeStepUnit);
            this.tpAlgorithm.Controls.Add(this.nmSimulationTimeStep);
            this.tpAlgorithm.Controls.Add(this.lblMaxTimeStep);
            this.tpAlgorithm.Controls.Add(this.chkVariableTimeStep);
            this.tpAlgorithm.Controls.Add(lblVariableTimeStep);
            resources.ApplyResources(this.tpAlgorithm, "tpAlgorithm");
            this.tpAlgorithm.Name = "tpAlgorithm";
            this.toolTip.SetToolTip(this.tpAlgorithm, resources.GetString("tpAlgorithm.ToolTip"));
            this.tpAlgorithm.UseVisualStyleBackColor = true;
            // 
            // chkMeasurementDataControlElements
            // 
            resources.ApplyResources(this.chkMeasurementDataControlElements, "chkMeasurementDataControlElements");
            this.chkMeasurementDataControlElements.Name = "chkMeasurementDataControlElements";
            this.toolTip.SetToolTip(this.chkMeasurementDataControlElements, resources.GetString("chkMeasurementDataControlElements.ToolTip"));
            this.chkMeasurementDataControlElements.UseVisualStyleBackColor = true;
            // 
            // lblTimeStep
            // 
            resources.ApplyResources(this.lblTimeStep, "lblTimeStep");
            this.lblTimeStep.Name = "lblTimeStep";
            this.toolTip.SetToolTip(this.lblTimeStep, resources.GetString("lblTimeStep.ToolTip"));
            // 
            // gbExpert
            // 
            this.gbExpert.Controls.Add(lblDampingOfAccelerationTerms);
            this.gbExpert.Controls.Add(this.labelNoWaveOutput);
            this.gbExpert.Controls.Add(this.chkModerationOfAccelerationTerms);
            this.gbExpert.Controls.Add(this.chkNoWaveOutput);
            this.gbExpert.Controls.Add(this.cmbDischargeLimitationCriterion);
            this.gbExpert.Controls.Add(this.labelParallelHystemCalculation);
            this.gbExpert.Controls.Add(this.chkParallelHystemCalculation);
            this.gbExpert.Controls.Add(label2);
            this.gbExpert.Controls.Add(lbTerminationToleranceIterationUnit);
            this.gbExpert.Controls.Add(this.numTerminationToleranceIteration);
            this.gbExpert.Controls.Add(lbTerminationToleranceIteration);
            this.gbExpert.Controls.Add(this.numMaxIterations);
            this.gbExpert.Controls.Add(lbMaxIterations);
            this.gbExpert.Controls.Add(lblSkipStableState);
            this.gbExpert.Controls.Add(this.chkSkipStableState);
            resources.ApplyResources(this.gbExpert, "gbExpert");
            this.gbExpert.Name = "gbExpert";
            this.gbExpert.TabStop = false;
            this.toolTip.SetToolTip(this.gbExpert, resources.GetString("gbExpert.ToolTip"));
            // 
            // labelNoWaveOutput
            // 
            resources.ApplyResources(this.labelNoWaveOutput, "labelNoWaveOutput");
            this.labelNoWaveOutput.Name = "labelNoWaveOutput";
            this.toolTip.SetToolTip(this.labelNoWaveOutput, resources.GetString("labelNoWaveOutput.ToolTip"));
            // 
            // chkModerationOfAccelerationTerms
            // 
            this.chkModerationOfAccelerationTerms.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkModerationOfAccelerationTerms, "chkModerationOfAccelerationTerms");
            this.chkModerationOfAccelerationTerms.Name = "chkModerationOfAccelerationTerms";
            this.toolTip.SetToolTip(this.chkModerationOfAccelerationTerms, resources.GetString("chkModerationOfAccelerationTerms.ToolTip"));
            this.chkModerationOfAccelerationTerms.UseVisualStyleBackColor = false;
            // 
            // chkNoWaveOutput
            // 
            resources.ApplyResources(this.chkNoWaveOutput, "chkNoWaveOutput");
            this.chkNoWaveOutput.Name = "chkNoWaveOutput";
            this.toolTip.SetToolTip(this.chkNoWaveOutput, resources.GetString("chkNoWaveOutput.ToolTip"));
            this.chkNoWaveOutput.UseVisualStyleBackColor = true;
            // 
            // cmbDischargeLimitationCriterion
            // 
            this.cmbDischargeLimitationCriterion.CanNullValue = false;
            this.cmbDischargeLimitationCriterion.Domain = null;
            this.cmbDischargeLimitationCriterion.DomainNamesFilter = null;
            this.cmbDischargeLimitationCriterion.DomainValuesFilter = null;
            this.cmbDischargeLimitationCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDischargeLimitationCriterion.FormattingEnabled = true;
            this.cmbDischargeLimitationCriterion.MaxViewNames = 8;
            resources.ApplyResources(this.cmbDischargeLimitationCriterion, "cmbDischargeLimitationCriterion");
            this.cmbDischargeLimitationCriterion.Name = "cmbDischargeLimitationCriterion";
            this.cmbDischargeLimitationCriterion.SelectedDomainIndex = -1;
            this.cmbDischargeLimitationCriterion.SelectedDomainName = null;
            this.cmbDischargeLimitationCriterion.SelectedDomainValue = null;
            this.toolTip.SetToolTip(this.cmbDischargeLimitationCriterion, resources.GetString("cmbDischargeLimitationCriterion.ToolTip"));
            // 
            // labelParallelHystemCalculation
            // 
            resources.ApplyResources(this.labelParallelHystemCalculation, "labelParallelHystemCalculation");
            this.labelParallelHystemCalculation.Name = "labelParallelHystemCalculation";
            this.toolTip.SetToolTip(this.labelParallelHystemCalculation, resources.GetString("labelParallelHystemCalculation.ToolTip"));
            // 
            // chkParallelHystemCalculation
            // 
            resources.ApplyResources(this.chkParallelHystemCalculation, "chkParallelHystemCalculation");
            this.chkParallelHystemCalculation.Name = "chkParallelHystemCalculation";
            this.toolTip.SetToolTip(this.chkParallelHystemCalculation, resources.GetString("chkParallelHystemCalculation.ToolTip"));
            this.chkParallelHystemCalculation.UseVisualStyleBackColor = true;
            // 
            // numTerminationToleranceIteration
            // 
            this.numTerminationToleranceIteration.Max = ((object)(1000000D));
            this.numTerminationToleranceIteration.Min = ((object)(-1000000D));
            resources.ApplyResources(this.numTerminationToleranceIteration, "numTerminationToleranceIteration");
            this.numTerminationToleranceIteration.Name = "numTerminationToleranceIteration";
            this.numTerminationToleranceIteration.Precision = -1;
            this.toolTip.SetToolTip(this.numTerminationToleranceIteration, resources.GetString("numTerminationToleranceIteration.ToolTip"));
            this.numTerminationToleranceIteration.Value = null;
            // 
            // numMaxIterations
            // 
            this.numMaxIterations.DataType = FOG.Common.FogNumericControl.NumericType.Int;
            this.numMaxIterations.Max = ((object)(2147483647));
            this.numMaxIterations.Min = ((object)(-2147483648));
            resources.ApplyResources(this.numMaxIterations, "numMaxIterations");
            this.numMaxIterations.Name = "numMaxIterations";
            this.numMaxIterations.Precision = -1;
            this.toolTip.SetToolTip(this.numMaxIterations, resources.GetString("numMaxIterations.ToolTip"));
            this.numMaxIterations.Value = null;
            // 
            // chkSkipStableState
            // 
            resources.ApplyResources(this.chkSkipStableState, "chkSkipStableState");
            this.chkSkipStableState.Name = "chkSkipStableState";
            this.toolTip.SetToolTip(this.chkSkipStableState, resources.GetString("chkSkipStableState.ToolTip"));
            this.chkSkipStableState.UseVisualStyleBackColor = true;
            // 
            // pnlTimeStepPipeExtension
            // 
            this.pnlTimeStepPipeExtension.Controls.Add(lblTimeStepPipeExtensionUnits);
            this.pnlTimeStepPipeExtension.Controls.Add(this.nmTimeStepPipeExtension);
            resources.ApplyResources(this.pnlTimeStepPipeExtension, "pnlTimeStepPipeExtension");
            this.pnlTimeStepPipeExtension.Name = "pnlTimeStepPipeExtension";
            this.toolTip.SetToolTip(this.pnlTimeStepPipeExtension, resources.GetString("pnlTimeStepPipeExtension.ToolTip"));
            // 
            // nmTimeStepPipeExtension
            // 
            this.nmTimeStepPipeExtension.Max = ((object)(1000000D));
            this.nmTimeStepPipeExtension.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmTimeStepPipeExtension, "nmTimeStepPipeExtension");
            this.nmTimeStepPipeExtension.Name = "nmTimeStepPipeExtension";
            this.nmTimeStepPipeExtension.Precision = -1;
            this.toolTip.SetToolTip(this.nmTimeStepPipeExtension, resources.GetString("nmTimeStepPipeExtension.ToolTip"));
            this.nmTimeStepPipeExtension.Value = null;
            // 
            // pnlMinPipeLength
            // 
            this.pnlMinPipeLength.Controls.Add(lblMinPipeLengthUnits);
            this.pnlMinPipeLength.Controls.Add(this.nmMinPipeLength);
            resources.ApplyResources(this.pnlMinPipeLength, "pnlMinPipeLength");
            this.pnlMinPipeLength.Name = "pnlMinPipeLength";
            this.toolTip.SetToolTip(this.pnlMinPipeLength, resources.GetString("pnlMinPipeLength.ToolTip"));
            // 
            // nmMinPipeLength
            // 
            this.nmMinPipeLength.Max = ((object)(1000000D));
            this.nmMinPipeLength.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmMinPipeLength, "nmMinPipeLength");
            this.nmMinPipeLength.Name = "nmMinPipeLength";
            this.nmMinPipeLength.Precision = -1;
            this.toolTip.SetToolTip(this.nmMinPipeLength, resources.GetString("nmMinPipeLength.ToolTip"));
            this.nmMinPipeLength.Value = null;
            // 
            // chkTimeStepPipeExtension
            // 
            resources.ApplyResources(this.chkTimeStepPipeExtension, "chkTimeStepPipeExtension");
            this.chkTimeStepPipeExtension.Name = "chkTimeStepPipeExtension";
            this.toolTip.SetToolTip(this.chkTimeStepPipeExtension, resources.GetString("chkTimeStepPipeExtension.ToolTip"));
            this.chkTimeStepPipeExtension.UseVisualStyleBackColor = true;
            this.chkTimeStepPipeExtension.CheckedChanged += new System.EventHandler(this.chkTimeStepPipeExtension_CheckedChanged);
            // 
            // chkMinPipeLength
            // 
            resources.ApplyResources(this.chkMinPipeLength, "chkMinPipeLength");
            this.chkMinPipeLength.Name = "chkMinPipeLength";
            this.toolTip.SetToolTip(this.chkMinPipeLength, resources.GetString("chkMinPipeLength.ToolTip"));
            this.chkMinPipeLength.UseVisualStyleBackColor = true;
            this.chkMinPipeLength.CheckedChanged += new System.EventHandler(this.chkMinPipeLength_CheckedChanged);
            // 
            // pnlMinTimeStep
            // 
            this.pnlMinTimeStep.Controls.Add(lblMinTimeStepUnits);
            this.pnlMinTimeStep.Controls.Add(this.nmMinSimulationTimeStep);
            this.pnlMinTimeStep.Controls.Add(lblMinTimeStep);
            this.pnlMinTimeStep.Controls.Add(this.nmCourantFactor);
            this.pnlMinTimeStep.Controls.Add(lblCourantFactor);
            resources.ApplyResources(this.pnlMinTimeStep, "pnlMinTimeStep");
            this.pnlMinTimeStep.Name = "pnlMinTimeStep";
            this.toolTip.SetToolTip(this.pnlMinTimeStep, resources.GetString("pnlMinTimeStep.ToolTip"));
            // 
            // nmMinSimulationTimeStep
            // 
            this.nmMinSimulationTimeStep.Max = ((object)(1000000D));
            this.nmMinSimulationTimeStep.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmMinSimulationTimeStep, "nmMinSimulationTimeStep");
            this.nmMinSimulationTimeStep.Name = "nmMinSimulationTimeStep";
            this.nmMinSimulationTimeStep.Precision = -1;
            this.toolTip.SetToolTip(this.nmMinSimulationTimeStep, resources.GetString("nmMinSimulationTimeStep.ToolTip"));
            this.nmMinSimulationTimeStep.Value = null;
            // 
            // nmCourantFactor
            // 
            this.nmCourantFactor.Max = ((object)(1000000D));
            this.nmCourantFactor.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmCourantFactor, "nmCourantFactor");
            this.nmCourantFactor.Name = "nmCourantFactor";
            this.nmCourantFactor.Precision = -1;
            this.toolTip.SetToolTip(this.nmCourantFactor, resources.GetString("nmCourantFactor.ToolTip"));
            this.nmCourantFactor.Value = null;
            // 
            // nmSimulationTimeStep
            // 
            this.nmSimulationTimeStep.Max = ((object)(1000000D));
            this.nmSimulationTimeStep.Min = ((object)(-1000000D));
            resources.ApplyResources(this.nmSimulationTimeStep, "nmSimulationTimeStep");
            this.nmSimulationTimeStep.Name = "nmSimulationTimeStep";
            this.nmSimulationTimeStep.Precision = -1;
            this.toolTip.SetToolTip(this.nmSimulationTimeStep, resources.GetString("nmSimulationTimeStep.ToolTip"));
            this.nmSimulationTimeStep.Value = null;
            // 
            // lblMaxTimeStep
            // 
            resources.ApplyResources(this.lblMaxTimeStep, "lblMaxTimeStep");
            this.lblMaxTimeStep.Name = "lblMaxTimeStep";
            this.toolTip.SetToolTip(this.lblMaxTimeStep, resources.GetString("lblMaxTimeStep.ToolTip"));
            // 
            // chkVariableTimeStep
            // 
            resources.ApplyResources(this.chkVariableTimeStep, "chkVariableTimeStep");
            this.chkVariableTimeStep.Name = "chkVariableTimeStep";
            this.toolTip.SetToolTip(this.chkVariableTimeStep, resources.GetString("chkVariableTimeStep.ToolTip"));
            this.chkVariableTimeStep.UseVisualStyleBackColor = true;
            this.chkVariableTimeStep.CheckedChanged += new System.EventHandler(this.chkVariableTimeStep_CheckedChanged);
            // 
            // tpResults
            // 
            this.tpResults.Controls.Add(this.chkScreenOutput);
            this.tpResults.Controls.Add(lblScreenOutput);
            this.tpResults.Controls.Add(lblFinalHotStart);
            this.tpResults.Controls.Add(this.txtFinalHotStart);
            this.tpResults.Controls.Add(lblResultsFile);
            this.tpResults.Controls.Add(this.txtResultsFile);
            this.tpResults.Controls.Add(this.dtReportTimeStep);
            this.tpResults.Controls.Add(lblReportTimeStep);
            this.tpResults.Controls.Add(this.btnTransferFromSimulation);
            this.tpResults.Controls.Add(this.dtReportEnd);
            this.tpResults.Controls.Add(lblReportEnd);
            this.tpResults.Controls.Add(this.dtReportStart);
            this.tpResults.Controls.Add(lblReportStart);
            resources.ApplyResources(this.tpResults, "tpResults");
            this.tpResults.Name = "tpResults";
            this.toolTip.SetToolTip(this.tpResults, resources.GetString("tpResults.ToolTip"));
            this.tpResults.UseVisualStyleBackColor = true;
            // 
            // chkScreenOutput
            // 
            this.chkScreenOutput.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkScreenOutput, "chkScreenOutput");
            this.chkScreenOutput.Name = "chkScreenOutput";
            this.toolTip.SetToolTip(this.chkScreenOutput, resources.GetString("chkScreenOutput.ToolTip"));
            this.chkScreenOutput.UseVisualStyleBackColor = false;
            // 
            // txtFinalHotStart
            // 
            this.txtFinalHotStart.AllowNotExistingFiles = true;
            this.txtFinalHotStart.DefaultExtension = " .*";
            this.txtFinalHotStart.FilePath = "";
            this.txtFinalHotStart.FileTypeName = "Hot start file";
            this.txtFinalHotStart.IsSaveDialog = false;
            resources.ApplyResources(this.txtFinalHotStart, "txtFinalHotStart");
            this.txtFinalHotStart.Name = "txtFinalHotStart";
            this.toolTip.SetToolTip(this.txtFinalHotStart, resources.GetString("txtFinalHotStart.ToolTip"));
            // 
            // txtResultsFile
            // 
            this.txtResultsFile.AllowNotExistingFiles = true;
            this.txtResultsFile.DefaultExtension = "";
            this.txtResultsFile.FilePath = "";
            this.txtResultsFile.FileTypeName = "Result database";
            this.txtResultsFile.IsSaveDialog = false;
            resources.ApplyResources(this.txtResultsFile, "txtResultsFile");
            this.txtResultsFile.Name = "txtResultsFile";
            this.toolTip.SetToolTip(this.txtResultsFile, resources.GetString("txtResultsFile.ToolTip"));
            this.txtResultsFile.Leave += new System.EventHandler(this.txtResultsFile_Leave);
            // 
            // dtReportTimeStep
            // 
            resources.ApplyResources(this.dtReportTimeStep, "dtReportTimeStep");
            this.dtReportTimeStep.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtReportTimeStep.Name = "dtReportTimeStep";
            this.dtReportTimeStep.ShowUpDown = true;
            this.toolTip.SetToolTip(this.dtReportTimeStep, resources.GetString("dtReportTimeStep.ToolTip"));
            // 
            // btnTransferFromSimulation
            // 
            resources.ApplyResources(this.btnTransferFromSimulation, "btnTransferFromSimulation");
            this.btnTransferFromSimulation.Name = "btnTransferFromSimulation";
            this.toolTip.SetToolTip(this.btnTransferFromSimulation, resources.GetString("btnTransferFromSimulation.ToolTip"));
            this.btnTransferFromSimulation.UseVisualStyleBackColor = true;
            this.btnTransferFromSimulation.Click += new System.EventHandler(this.btnTransferFromSimulation_Click);
            // 
            // dtReportEnd
            // 
            resources.ApplyResources(this.dtReportEnd, "dtReportEnd");
            this.dtReportEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtReportEnd.Name = "dtReportEnd";
            this.toolTip.SetToolTip(this.dtReportEnd, resources.GetString("dtReportEnd.ToolTip"));
            // 
            // dtReportStart
            // 
            resources.ApplyResources(this.dtReportStart, "dtReportStart");
            this.dtReportStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtReportStart.Name = "dtReportStart";
            this.toolTip.SetToolTip(this.dtReportStart, resources.GetString("dtReportStart.ToolTip"));
            // 
            // tpOutputCurves
            // 
            this.tpOutputCurves.Controls.Add(this.pnlCurves);
            this.tpOutputCurves.Controls.Add(this.chkCurvesForAllItems);
            this.tpOutputCurves.Controls.Add(lblCurvesForAllItems);
            resources.ApplyResources(this.tpOutputCurves, "tpOutputCurves");
            this.tpOutputCurves.Name = "tpOutputCurves";
            this.toolTip.SetToolTip(this.tpOutputCurves, resources.GetString("tpOutputCurves.ToolTip"));
            this.tpOutputCurves.UseVisualStyleBackColor = true;
            // 
            // pnlCurves
            // 
            this.pnlCurves.Controls.Add(this.cbGroupCurves);
            this.pnlCurves.Controls.Add(this.lbGroupsCurves);
            this.pnlCurves.Controls.Add(this.dgvSourceCurves);
            this.pnlCurves.Controls.Add(lblAvailabeCurves);
            this.pnlCurves.Controls.Add(lblSelectedCurves);
            this.pnlCurves.Controls.Add(this.btnUnselectCurve);
            this.pnlCurves.Controls.Add(this.btnSelectCurve);
            this.pnlCurves.Controls.Add(this.dgvSelectedCurves);
            resources.ApplyResources(this.pnlCurves, "pnlCurves");
            this.pnlCurves.Name = "pnlCurves";
            this.toolTip.SetToolTip(this.pnlCurves, resources.GetString("pnlCurves.ToolTip"));
            // 
            // cbGroupCurves
            // 
            this.cbGroupCurves.AllowResizeDropDown = true;
            this.cbGroupCurves.ControlSize = new System.Drawing.Size(121, 97);
            this.cbGroupCurves.DropSize = new System.Drawing.Size(121, 106);
            this.cbGroupCurves.GroupFilterCollection = null;
            resources.ApplyResources(this.cbGroupCurves, "cbGroupCurves");
            this.cbGroupCurves.Name = "cbGroupCurves";
            this.cbGroupCurves.SupportsSelection = false;
            this.toolTip.SetToolTip(this.cbGroupCurves, resources.GetString("cbGroupCurves.ToolTip"));
            // 
            // lbGroupsCurves
            // 
            resources.ApplyResources(this.lbGroupsCurves, "lbGroupsCurves");
            this.lbGroupsCurves.Name = "lbGroupsCurves";
            this.toolTip.SetToolTip(this.lbGroupsCurves, resources.GetString("lbGroupsCurves.ToolTip"));
            // 
            // dgvSourceCurves
            // 
            this.dgvSourceCurves.AllowUserToAddRows = false;
            this.dgvSourceCurves.AllowUserToDeleteRows = false;
            this.dgvSourceCurves.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSourceCurves.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurveName,
            this.colCurveIsManhole,
            this.colCurveComments,
            this.colCurvePlaningStatus});
            resources.ApplyResources(this.dgvSourceCurves, "dgvSourceCurves");
            this.dgvSourceCurves.Name = "dgvSourceCurves";
            this.dgvSourceCurves.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvSourceCurves, resources.GetString("dgvSourceCurves.ToolTip"));
            // 
            // colCurveName
            // 
            this.colCurveName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colCurveName, "colCurveName");
            this.colCurveName.Name = "colCurveName";
            this.colCurveName.ReadOnly = true;
            // 
            // colCurveIsManhole
            // 
            resources.ApplyResources(this.colCurveIsManhole, "colCurveIsManhole");
            this.colCurveIsManhole.Name = "colCurveIsManhole";
            this.colCurveIsManhole.ReadOnly = true;
            this.colCurveIsManhole.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCurveComments
            // 
            this.colCurveComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colCurveComments, "colCurveComments");
            this.colCurveComments.Name = "colCurveComments";
            this.colCurveComments.ReadOnly = true;
            // 
            // colCurvePlaningStatus
            // 
            resources.ApplyResources(this.colCurvePlaningStatus, "colCurvePlaningStatus");
            this.colCurvePlaningStatus.Name = "colCurvePlaningStatus";
            this.colCurvePlaningStatus.ReadOnly = true;
            this.colCurvePlaningStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // btnUnselectCurve
            // 
            this.btnUnselectCurve.ImageList = this.imageList;
            resources.ApplyResources(this.btnUnselectCurve, "btnUnselectCurve");
            this.btnUnselectCurve.Name = "btnUnselectCurve";
            this.toolTip.SetToolTip(this.btnUnselectCurve, resources.GetString("btnUnselectCurve.ToolTip"));
            this.btnUnselectCurve.UseVisualStyleBackColor = true;
            // 
            // btnSelectCurve
            // 
            this.btnSelectCurve.ImageList = this.imageList;
            resources.ApplyResources(this.btnSelectCurve, "btnSelectCurve");
            this.btnSelectCurve.Name = "btnSelectCurve";
            this.toolTip.SetToolTip(this.btnSelectCurve, resources.GetString("btnSelectCurve.ToolTip"));
            this.btnSelectCurve.UseVisualStyleBackColor = true;
            // 
            // dgvSelectedCurves
            // 
            this.dgvSelectedCurves.AllowUserToAddRows = false;
            this.dgvSelectedCurves.AllowUserToDeleteRows = false;
            this.dgvSelectedCurves.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelectedCurves.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurvesSelectedName,
            this.colCurvesSelectedIsManhole,
            this.colCurvesSelectedComments});
            resources.ApplyResources(this.dgvSelectedCurves, "dgvSelectedCurves");
            this.dgvSelectedCurves.Name = "dgvSelectedCurves";
            this.toolTip.SetToolTip(this.dgvSelectedCurves, resources.GetString("dgvSelectedCurves.ToolTip"));
            // 
            // colCurvesSelectedName
            // 
            this.colCurvesSelectedName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colCurvesSelectedName, "colCurvesSelectedName");
            this.colCurvesSelectedName.Name = "colCurvesSelectedName";
            this.colCurvesSelectedName.ReadOnly = true;
            // 
            // colCurvesSelectedIsManhole
            // 
            this.colCurvesSelectedIsManhole.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colCurvesSelectedIsManhole, "colCurvesSelectedIsManhole");
            this.colCurvesSelectedIsManhole.Name = "colCurvesSelectedIsManhole";
            this.colCurvesSelectedIsManhole.ReadOnly = true;
            this.colCurvesSelectedIsManhole.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCurvesSelectedComments
            // 
            this.colCurvesSelectedComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colCurvesSelectedComments, "colCurvesSelectedComments");
            this.colCurvesSelectedComments.Name = "colCurvesSelectedComments";
            this.colCurvesSelectedComments.ReadOnly = true;
            // 
            // chkCurvesForAllItems
            // 
            this.chkCurvesForAllItems.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkCurvesForAllItems, "chkCurvesForAllItems");
            this.chkCurvesForAllItems.Name = "chkCurvesForAllItems";
            this.toolTip.SetToolTip(this.chkCurvesForAllItems, resources.GetString("chkCurvesForAllItems.ToolTip"));
            this.chkCurvesForAllItems.UseVisualStyleBackColor = false;
            this.chkCurvesForAllItems.CheckedChanged += new System.EventHandler(this.chkCurvesForAllItems_CheckedChanged);
            // 
            // tpDiagrams
            // 
            this.tpDiagrams.Controls.Add(this.cbGroupDiagrams);
            this.tpDiagrams.Controls.Add(this.labelGroupsDiagrams);
            this.tpDiagrams.Controls.Add(lbAvailableDiagrams);
            this.tpDiagrams.Controls.Add(lbSelectedDiagrams);
            this.tpDiagrams.Controls.Add(this.btnUnselectDiagram);
            this.tpDiagrams.Controls.Add(this.btnSelectDiagram);
            this.tpDiagrams.Controls.Add(this.dgvSourceDiagrams);
            this.tpDiagrams.Controls.Add(this.dgvTargetDiagrams);
            resources.ApplyResources(this.tpDiagrams, "tpDiagrams");
            this.tpDiagrams.Name = "tpDiagrams";
            this.toolTip.SetToolTip(this.tpDiagrams, resources.GetString("tpDiagrams.ToolTip"));
            this.tpDiagrams.UseVisualStyleBackColor = true;
            // 
            // cbGroupDiagrams
            // 
            this.cbGroupDiagrams.AllowResizeDropDown = true;
            this.cbGroupDiagrams.ControlSize = new System.Drawing.Size(121, 97);
            this.cbGroupDiagrams.DropSize = new System.Drawing.Size(121, 106);
            this.cbGroupDiagrams.GroupFilterCollection = null;
            resources.ApplyResources(this.cbGroupDiagrams, "cbGroupDiagrams");
            this.cbGroupDiagrams.Name = "cbGroupDiagrams";
            this.cbGroupDiagrams.SupportsSelection = false;
            this.toolTip.SetToolTip(this.cbGroupDiagrams, resources.GetString("cbGroupDiagrams.ToolTip"));
            // 
            // labelGroupsDiagrams
            // 
            resources.ApplyResources(this.labelGroupsDiagrams, "labelGroupsDiagrams");
            this.labelGroupsDiagrams.Name = "labelGroupsDiagrams";
            this.toolTip.SetToolTip(this.labelGroupsDiagrams, resources.GetString("labelGroupsDiagrams.ToolTip"));
            // 
            // btnUnselectDiagram
            // 
            this.btnUnselectDiagram.ImageList = this.imageList;
            resources.ApplyResources(this.btnUnselectDiagram, "btnUnselectDiagram");
            this.btnUnselectDiagram.Name = "btnUnselectDiagram";
            this.toolTip.SetToolTip(this.btnUnselectDiagram, resources.GetString("btnUnselectDiagram.ToolTip"));
            this.btnUnselectDiagram.UseVisualStyleBackColor = true;
            // 
            // btnSelectDiagram
            // 
            this.btnSelectDiagram.ImageList = this.imageList;
            resources.ApplyResources(this.btnSelectDiagram, "btnSelectDiagram");
            this.btnSelectDiagram.Name = "btnSelectDiagram";
            this.toolTip.SetToolTip(this.btnSelectDiagram, resources.GetString("btnSelectDiagram.ToolTip"));
            this.btnSelectDiagram.UseVisualStyleBackColor = true;
            // 
            // dgvSourceDiagrams
            // 
            this.dgvSourceDiagrams.AllowUserToAddRows = false;
            this.dgvSourceDiagrams.AllowUserToDeleteRows = false;
            this.dgvSourceDiagrams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSourceDiagrams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDiagramName,
            this.colDiagramIsManhole,
            this.colDiagramComments,
            this.colDiagramPlanningStatus});
            resources.ApplyResources(this.dgvSourceDiagrams, "dgvSourceDiagrams");
            this.dgvSourceDiagrams.Name = "dgvSourceDiagrams";
            this.dgvSourceDiagrams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvSourceDiagrams, resources.GetString("dgvSourceDiagrams.ToolTip"));
            // 
            // colDiagramName
            // 
            this.colDiagramName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDiagramName, "colDiagramName");
            this.colDiagramName.Name = "colDiagramName";
            this.colDiagramName.ReadOnly = true;
            // 
            // colDiagramIsManhole
            // 
            resources.ApplyResources(this.colDiagramIsManhole, "colDiagramIsManhole");
            this.colDiagramIsManhole.Name = "colDiagramIsManhole";
            this.colDiagramIsManhole.ReadOnly = true;
            this.colDiagramIsManhole.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDiagramComments
            // 
            this.colDiagramComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDiagramComments, "colDiagramComments");
            this.colDiagramComments.Name = "colDiagramComments";
            this.colDiagramComments.ReadOnly = true;
            // 
            // colDiagramPlanningStatus
            // 
            resources.ApplyResources(this.colDiagramPlanningStatus, "colDiagramPlanningStatus");
            this.colDiagramPlanningStatus.Name = "colDiagramPlanningStatus";
            this.colDiagramPlanningStatus.ReadOnly = true;
            this.colDiagramPlanningStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvTargetDiagrams
            // 
            this.dgvTargetDiagrams.AllowUserToAddRows = false;
            this.dgvTargetDiagrams.AllowUserToDeleteRows = false;
            this.dgvTargetDiagrams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTargetDiagrams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelectedDiagramName,
            this.colSelectedDiagramIsManhole,
            this.colSelectedDiagramNameComments});
            resources.ApplyResources(this.dgvTargetDiagrams, "dgvTargetDiagrams");
            this.dgvTargetDiagrams.Name = "dgvTargetDiagrams";
            this.dgvTargetDiagrams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvTargetDiagrams, resources.GetString("dgvTargetDiagrams.ToolTip"));
            // 
            // colSelectedDiagramName
            // 
            this.colSelectedDiagramName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSelectedDiagramName, "colSelectedDiagramName");
            this.colSelectedDiagramName.Name = "colSelectedDiagramName";
            this.colSelectedDiagramName.ReadOnly = true;
            // 
            // colSelectedDiagramIsManhole
            // 
            resources.ApplyResources(this.colSelectedDiagramIsManhole, "colSelectedDiagramIsManhole");
            this.colSelectedDiagramIsManhole.Name = "colSelectedDiagramIsManhole";
            this.colSelectedDiagramIsManhole.ReadOnly = true;
            this.colSelectedDiagramIsManhole.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSelectedDiagramNameComments
            // 
            this.colSelectedDiagramNameComments.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colSelectedDiagramNameComments, "colSelectedDiagramNameComments");
            this.colSelectedDiagramNameComments.Name = "colSelectedDiagramNameComments";
            this.colSelectedDiagramNameComments.ReadOnly = true;
            // 
            // txtComments2
            // 
            this.txtComments2.Editable = true;
            resources.ApplyResources(this.txtComments2, "txtComments2");
            this.txtComments2.Name = "txtComments2";
            this.toolTip.SetToolTip(this.txtComments2, resources.GetString("txtComments2.ToolTip"));
            this.txtComments2.Value = "";
            // 
            // txtComments1
            // 
            this.txtComments1.Editable = true;
            resources.ApplyResources(this.txtComments1, "txtComments1");
            this.txtComments1.Name = "txtComments1";
            this.toolTip.SetToolTip(this.txtComments1, resources.GetString("txtComments1.ToolTip"));
            this.txtComments1.Value = "";
            // 
            // txtUserName
            // 
            this.txtUserName.Editable = true;
            resources.ApplyResources(this.txtUserName, "txtUserName");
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
            this.txtId.Editable = false;
            resources.ApplyResources(this.txtId, "txtId");
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtId, resources.GetString("txtId.ToolTip"));
            this.txtId.Value = "";
            // 
            // pnlListToolbar
            // 
            this.pnlListToolbar.Controls.Add(this.btnCopy);
            this.pnlListToolbar.Controls.Add(this.btnRename);
            this.pnlListToolbar.Controls.Add(this.btnDelete);
            this.pnlListToolbar.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
            this.pnlListToolbar.Name = "pnlListToolbar";
            this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
            // 
            // He7ExtranParametersControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbParameters);
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Name = "He7ExtranParametersControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.gbParameters.ResumeLayout(false);
            this.gbParameters.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tpSimulation.ResumeLayout(false);
            this.tpSimulation.PerformLayout();
            this.gbDryWeatherInflow.ResumeLayout(false);
            this.gbDryWeatherInflow.PerformLayout();
            this.pnlDryWeatherInflow.ResumeLayout(false);
            this.pnlDryWeatherInflow.PerformLayout();
            this.gbWaterDistribution.ResumeLayout(false);
            this.gbWaterDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slFromToManhole)).EndInit();
            this.gbSurfaceInflow.ResumeLayout(false);
            this.gbSurfaceInflow.PerformLayout();
            this.pnlSurfaceInflow.ResumeLayout(false);
            this.pnlSurfaceInflow.PerformLayout();
            this.tpDryWeather.ResumeLayout(false);
            this.pnlDryWeatherFlow.ResumeLayout(false);
            this.pnlDryWeatherFlow.PerformLayout();
            this.gbExpertDryWeather.ResumeLayout(false);
            this.gbExpertDryWeather.PerformLayout();
            this.gbDryWeatherTimeStep.ResumeLayout(false);
            this.gbDryWeatherTimeStep.PerformLayout();
            this.pnlDryWeatherTimeStep.ResumeLayout(false);
            this.pnlDryWeatherTimeStep.PerformLayout();
            this.gbDryWeatherTerminationCriteria.ResumeLayout(false);
            this.gbDryWeatherTerminationCriteria.PerformLayout();
            this.tpWave.ResumeLayout(false);
            this.tpWave.PerformLayout();
            this.pnlWaveOutput.ResumeLayout(false);
            this.pnlWaveOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubnetSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubnetSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWaveFiles)).EndInit();
            this.tpPressureOverflow.ResumeLayout(false);
            this.tpPressureOverflow.PerformLayout();
            this.pnlOverflowArea.ResumeLayout(false);
            this.pnlOverflowArea.PerformLayout();
            this.pnlGlobalmanholeOverflowArea.ResumeLayout(false);
            this.pnlGlobalmanholeOverflowArea.PerformLayout();
            this.tpAlgorithm.ResumeLayout(false);
            this.tpAlgorithm.PerformLayout();
            this.gbExpert.ResumeLayout(false);
            this.gbExpert.PerformLayout();
            this.pnlTimeStepPipeExtension.ResumeLayout(false);
            this.pnlTimeStepPipeExtension.PerformLayout();
            this.pnlMinPipeLength.ResumeLayout(false);
            this.pnlMinPipeLength.PerformLayout();
            this.pnlMinTimeStep.ResumeLayout(false);
            this.pnlMinTimeStep.PerformLayout();
            this.tpResults.ResumeLayout(false);
            this.tpResults.PerformLayout();
            this.tpOutputCurves.ResumeLayout(false);
            this.tpOutputCurves.PerformLayout();
            this.pnlCurves.ResumeLayout(false);
            this.pnlCurves.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceCurves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedCurves)).EndInit();
            this.tpDiagrams.ResumeLayout(false);
            this.tpDiagrams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceDiagrams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTargetDiagrams)).EndInit();
            this.pnlListToolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
