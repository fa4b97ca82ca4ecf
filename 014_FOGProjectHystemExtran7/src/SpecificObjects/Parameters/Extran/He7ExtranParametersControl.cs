/*
 * Edits a list of IHe7Extran parameter items on a Windows Forms control. A list mediator connects
 * the add, delete, rename and copy buttons to the item list box. An item-controls mediator holds
 * pairs of delegates that move values between the form's controls and the selected item. The
 * constructor must run InitializeComponent first, because every later step dereferences
 * designer-created controls. It then ties panel enabled states to check boxes with data bindings,
 * builds both mediators on m_mediator, registers the control bindings section by section, and sets
 * up the result and subnet output file pickers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Properties;
using FogHeInterfaces;
using NodaTime;
using NodaTime.Text;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
	partial class He7ExtranParametersControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
	{
		/// <summary>
		/// Assigned once in the constructor and readonly afterwards; it carries both ListMediator
		/// and ItemControlsMediator, which the constructor fills in after creating it.
		/// </summary>
		private readonly He7ExtranControlMediator m_mediator;
		
		private He7GroupFilterStrategy m_groupFilterStrategyCurves;
		private He7GroupFilterStrategy m_groupFilterStrategyDiagrams;
		private He7GroupFilterStrategy m_groupFilterStrategySimulation;
		
		private WaveFileTableStartegy m_waveTable;
		private ExistingNetworkItemsGridStrategy m_waveOriginStrategy;
		private SelectedNetworkItemsGridStrategy m_waveSelectedStrategy;
		private SelectionGridPairMediator<IHe7NetworkItemForSelection> m_waveSelectionPairMediator;

		
		private ExistingNetworkItemsGridStrategy m_curvesOriginStrategy;
		private SelectedCurveTableStrategy m_curvesSelectedStrategy;
		private SelectedCurveGridPairMediator m_curvesMediator;
		
		private ExistingNetworkItemsGridStrategy m_diagramsOriginStrategy;
		private SelectedDiagramTableStrategy m_diagramsSelectedStrategy;
		private SelectedDiagramGridPairMediator m_diagramsMediator;
		
		private IList<IHe7NetworkItemForSelection> m_networkItems;

		/// <summary>
		/// None of the control fields below has an initializer, so each stays null until
		/// InitializeComponent assigns it; the constructor touches them only after that call.
		/// </summary>
		private IContainer components;
		private ImageList imageList;
		private ToolTip toolTip;
		private Panel pnlListToolbar;
		private Button btnRename;
		private Button btnDelete;
		private Button btnAdd;
		private ListBox lbItems;
		private GroupBox gbParameters;
		private FOGTextControl txtId;
		private Button btnSimulation;
		private FOGTextControl txtComments2;
		private FOGTextControl txtComments1;
		private FOGTextControl txtUserName;
		private TabControl tabParameters;
		private TabPage tpSimulation;
		private TabPage tpDryWeather;
		private TabPage tpWave;
		private TabPage tpPressureOverflow;
		private TabPage tpResults;
		private TabPage tpOutputCurves;
		private TabPage tpDiagrams;
		private DateTimePicker dtSimulationEnd;
		private DateTimePicker dtSimulationStart;
		private CheckBox chkDryWeatherSimulation;
		private CheckBox chkSurfaceInflow;
		private CheckBox chkQualitySimulation;
		private Button btnTransferFromHystem;
		private FogIdEnumerationComboBox cmbHystemParameterSet;
		private GroupBox gbDryWeatherTerminationCriteria;
		private GroupBox gbDryWeatherTimeStep;
		private CheckBox chkDryTimeStepSameAsSimulation;
		private FogNumericControl nmDryWeatherTimeStep;
		private Label lblDryTimeStepUnits;
		private Label lblDryTimeStep;
		private FogNumericControl nmDryWeatherMinFlowChange;
		private Label lblDryWeatherMinFlowChangeUnits;
		private Label lblDryWeatherMinFlowChange;
		private FogNumericControl nmDryWeatherConstTimeSteps;
		private Label lblDryWeatherConstTimeSteps;
		private Label lblDryWeatehrDurationUnits;
		private Label lblDryWeatherDuration;
		private CheckBox chkDryWeatherIdealPumps;
		private Label lblDryWeatherIdealPumps;
		private Label lblDryWeatherInputFile;
		private FilePathControl txtDryWeatherOutputFile;
		private FilePathControl txtDryWeatherInputFile;
		private Label lblDryWeatherOutputFile;
		private DataGridView dgvWaveFiles;
		private CheckBox chkSubnetWaveOutput;
		private FilePathControl txtSubnetOutputFile;
		private FogNumericControl nmSubnetOutputTimeStep;
		private DateTimePicker dtSubnetOutputStart;
		private DataGridView dgvSubnetSelected;
		private DataGridViewTextBoxColumn colSubnetSelectedName;
		private DataGridViewTextBoxColumn colSubnetSelectedComments;
		private DataGridView dgvSubnetSource;
		private Button btnSubnetFromSelected;
		private Button btnSubnetToSelected;
		private CheckBox chkReturnOverflow;
		private CheckBox chkPreissmanSlot;
		private FogNumericControl nmGlobalManholeOverflowArea;
		private Panel pnlGlobalmanholeOverflowArea;
		private FOGDomainControl cmbManholeOverflowAreaType;
		private DateTimePicker dtReportEnd;
		private DateTimePicker dtReportStart;
		private Button btnTransferFromSimulation;
		private DateTimePicker dtReportTimeStep;
		private FilePathControl txtFinalHotStart;
		private FilePathControl txtResultsFile;
		private CheckBox chkScreenOutput;
		private CheckBox chkCurvesForAllItems;
		private Button btnUnselectCurve;
		private Button btnSelectCurve;
		private DataGridView dgvSourceCurves;
		private DataGridView dgvSelectedCurves;
		private Button btnUnselectDiagram;
		private Button btnSelectDiagram;
		private DataGridView dgvSourceDiagrams;
		private DataGridView dgvTargetDiagrams;
		private Panel pnlCurves;
		private Panel pnlDryWeatherFlow;
		private Panel pnlDryWeatherTimeStep;
		private CheckBox chkDryWeatherInitOnly;
		private Label lblDryWeatherInitOnly;
		private Label lblSimulationStartWave;
		private Label lblSimulationEndWave;
		private Panel pnlWaveOutput;
		private Panel pnlOverflowArea;
		private TextBox txtDryWeatherDuration;
		private Button btnCopy;
		private Label lbGroupsCurves;
		private Label labelGroupsDiagrams;
		private Label lblPollutionLoadConcentration;
		private CheckBox chkPollutionLoadConcentration;
		private He7GroupFilterControl cbGroupCurves;
		private He7GroupFilterControl cbGroupDiagrams;
		private Label lblDryWeatherWithAbortCriteria;
		private CheckBox chkDryWeatherWithAbortCriteria;
		private He7GroupFilterControl cmbGroupToSimulate;
		private Label label3;
		private CheckBox chkIgnoreTimePatterns;
		private FogIdEnumerationComboBox cmbEvaporation;
		private DataGridViewTextBoxColumn colSubnetName;
		private DataGridViewTextBoxColumn colSubnetComments;
		private DataGridViewComboBoxColumn colSubnetPlaningStatus;
		private DataGridViewComboBoxColumn colWaveFile;
		private DataGridViewTextBoxColumn colCurveName;
		private DataGridViewCheckBoxColumn colCurveIsManhole;
		private DataGridViewTextBoxColumn colCurveComments;
		private DataGridViewComboBoxColumn colCurvePlaningStatus;
		private DataGridViewTextBoxColumn colCurvesSelectedName;
		private DataGridViewCheckBoxColumn colCurvesSelectedIsManhole;
		private DataGridViewTextBoxColumn colCurvesSelectedComments;
		private DataGridViewTextBoxColumn colDiagramName;
		private DataGridViewCheckBoxColumn colDiagramIsManhole;
		private DataGridViewTextBoxColumn colDiagramComments;
		private DataGridViewComboBoxColumn colDiagramPlanningStatus;
		private DataGridViewTextBoxColumn colSelectedDiagramName;
		private DataGridViewCheckBoxColumn colSelectedDiagramIsManhole;
		private DataGridViewTextBoxColumn colSelectedDiagramNameComments;
		private FogNumericControl numGlobalManholeSurfaceArea;
		private FOGDomainControl cmbManholeSurfaceCalculationMethod;
		private TabPage tpAlgorithm;
		private GroupBox gbExpert;
		private CheckBox chkModerationOfAccelerationTerms;
		private FOGDomainControl cmbDischargeLimitationCriterion;
		private FogNumericControl numTerminationToleranceIteration;
		private FogNumericControl numMaxIterations;
		private Label labelNoWaveOutput;
		private CheckBox chkNoWaveOutput;
		private Label labelParallelHystemCalculation;
		private CheckBox chkParallelHystemCalculation;
		private Panel pnlTimeStepPipeExtension;
		private FogNumericControl nmTimeStepPipeExtension;
		private Panel pnlMinPipeLength;
		private FogNumericControl nmMinPipeLength;
		private CheckBox chkTimeStepPipeExtension;
		private CheckBox chkMinPipeLength;
		private Panel pnlMinTimeStep;
		private FogNumericControl nmMinSimulationTimeStep;
		private FogNumericControl nmCourantFactor;
		private CheckBox chkSkipStableState;
		private FogNumericControl nmSimulationTimeStep;
		private Label lblMaxTimeStep;
		private CheckBox chkVariableTimeStep;
		private GroupBox gbSurfaceInflow;
		private GroupBox gbDryWeatherInflow;
		private GroupBox gbWaterDistribution;
		private Label lblManholeBelow;
		private Label lblManholeAbove;
		private Label lblToManholePercent;
		private Label lblFromPercent;
		private TrackBar slFromToManhole;
		private FogNumericControl nmPercentToToManhole;
		private FogNumericControl nmPercentToFromManhole;
		private GroupBox gbExpertDryWeather;
		private Label lblTimeStep;
		private Panel pnlSurfaceInflow;
		private Panel pnlDryWeatherInflow;
		private CheckBox chkMeasurementDataControlElements;

		/// <summary>
		/// Order matters: controls first, then enabled and text bindings, then mediators, then
		/// per-section bindings, and finally the file picker settings.
		/// </summary>
		public He7ExtranParametersControl() : base()
		{
			// Must stay first, because the DataBindings calls and the mediator setup below would
			// throw on null controls without it.
			InitializeComponent();
			
			// Each Enabled-to-Checked binding makes a panel follow a check box, so the dependent
			// inputs are editable only while the option is on; for example, clearing
			// chkVariableTimeStep disables pnlMinTimeStep.
			pnlMinTimeStep.DataBindings.Add("Enabled", chkVariableTimeStep, "Checked");
			pnlTimeStepPipeExtension.DataBindings.Add("Enabled", chkTimeStepPipeExtension, "Checked");
			pnlMinPipeLength.DataBindings.Add("Enabled", chkMinPipeLength, "Checked");

			// The subnet output panel and its output file picker are both bound to the same check
			// box, so they switch on and off together.
			pnlWaveOutput.DataBindings.Add("Enabled", chkSubnetWaveOutput, "Checked");
			txtSubnetOutputFile.DataBindings.Add("Enabled", chkSubnetWaveOutput, "Checked");
			
			// The overflow area inputs in pnlOverflowArea are usable only while chkReturnOverflow
			// is checked.
			pnlOverflowArea.DataBindings.Add("Enabled", chkReturnOverflow, "Checked");
			
			// The wave-tab labels mirror the simulation start and end pickers through binding, so
			// changing dtSimulationStart updates lblSimulationStartWave with the DateTime
			// converted to text, without extra event code.
			lblSimulationStartWave.DataBindings.Add("Text", dtSimulationStart, "Value");
			lblSimulationEndWave.DataBindings.Add("Text", dtSimulationEnd, "Value");
			
			
			// He7ExtranControlMediator is a type nested in this class, written with its full name;
			// it receives the control instance it coordinates.
			m_mediator = new HystemExtran7.SpecificObjects.Parameters.Extran.He7ExtranParametersControl.He7ExtranControlMediator(this);
			// The list mediator gets the four action buttons and lbItems. Its name strategy
			// prompts for new item names using the localized INPUT_NEW_ITEM_NAME resource text.
			m_mediator.ListMediator = new DatasetItemListMediator<IHe7Extran>
			{
				AddButton = btnAdd,
				DeleteButton = btnDelete,
				RenameButton = btnRename,
				CopyButton = btnCopy,
				ItemsList = lbItems,
				NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Extran>
				{
					NewNameDialogText = Properties.Resources.INPUT_NEW_ITEM_NAME
				}
			};

			// Kept in a typed local so the same instance can be stored on m_mediator and also
			// handed to every Describe method below.
			var itemControlsMediator = new FogDataItemControlMediator<IHe7Extran>();
			m_mediator.ItemControlsMediator = itemControlsMediator;
			// The subscription has to come after ListMediator is assigned above; before that, the
			// property dereference would fail on null.
			m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;

			// All sections register their bindings on the one shared itemControlsMediator, so a
			// single mediator serves the controls of every tab.
			DescribePageTop(itemControlsMediator);
			DescribeSimultionTab(itemControlsMediator);
			DescribeDryWeatherTab(itemControlsMediator);
			DescribeWaveTab(itemControlsMediator);
			DescribePressureOverflowTab(itemControlsMediator);
			DescribeReportTab(itemControlsMediator);
			DescribeCurvesAndDiagramsTab(itemControlsMediator);
			
			UpdateTimeStepLabels();
			
			// The default extension is given with its leading dot here, whereas AddExtension below
			// takes the bare "idbr".
			txtResultsFile.DefaultExtension = ".idbr";

			// The filter's display name comes from resources, and the filter is added only to the
			// subnet wave output picker, not to txtResultsFile.
			var fileDialogFilter = new FileDialogFilter { Name = Properties.Resources.RESULT_DB_WITH_WAVE };
			fileDialogFilter.AddExtension("idbr");
			txtSubnetOutputFile.AddFilter(fileDialogFilter);
		}

		/// <summary>
		/// Binds the four header text boxes to the item's identifying and descriptive text. For
		/// each BindTextBoxToProperty call, the first lambda copies the item property into the box
		/// and the second writes the box text back into the item; for example, txtId shows
		/// item.Name, and its write-back sets item.Name from the box.
		/// </summary>
		private void DescribePageTop(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			// Create meditors for the controls of the first section
			// text Id
			itemControlsMediator.BindTextBoxToProperty(txtId, 
				(textbox, item) => textbox.Text = item.Name,
				(textbox, item) => item.Name = textbox.Text);
			// text user name
			itemControlsMediator.BindTextBoxToProperty(txtUserName, 
				(textbox, item) => textbox.Text = item.UserName,
				(textbox, item) => item.UserName = textbox.Text);
			// text comments 1
			itemControlsMediator.BindTextBoxToProperty(txtComments1, 
				(textbox, item) => textbox.Text = item.Comments1, 
				(textbox, item) => item.Comments1 = textbox.Text);
			// text comments 2
			itemControlsMediator.BindTextBoxToProperty(txtComments2,
				(textbox, item) => textbox.Text = item.Comments2,
				(textbox, item) => item.Comments2 = textbox.Text);
		}
	}
}
