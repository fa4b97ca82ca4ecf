/*
 * Binds the Extran parameter editor's wave, pressure/overflow, report and curves/diagrams tabs to
 * an IHe7Extran item, and prepares the grids that select network items, curves and diagrams. Each
 * Describe method registers setter/getter lambda pairs with the item control mediator: setters
 * copy item values into controls and getters write control values back. The Describe methods also
 * create the grid strategies and pair mediators held in fields. OnLoad then initializes those
 * fields in a fixed order, with strategies before the mediators that pair them and ParameterSet
 * assigned before each Initialize. It finishes by initializing the main mediator and filling the
 * wave source grid with collected network items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Settings;
using FOG.Project.HystemExtran7.Settings.InflowLimitation;
using FOG.Project.SpecificObjects.Parameters;
using FogHeInterfaces;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    partial class He7ExtranParametersControl
    {
      /// <summary>
      /// Registers the subnet wave output bindings and builds the wave file table and the pair of
      /// grids for choosing subnet network items.
      /// </summary>
      private void DescribeWaveTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			// The checkbox and path control share one property: the checkbox is checked whenever
			// an output file is set.
			itemControlsMediator.Bind(new FogCheckableFilePathControlBinding<IHe7Extran>(chkSubnetWaveOutput, txtSubnetOutputFile)
			{
				ControlSetter = (checkbox, filePathControl, item) =>
				{
					// A null file is shown as an empty path, and the checkbox is left unchecked
					// for both null and empty.
					filePathControl.FilePath = item.Wave.SubnetOutputFile ?? string.Empty;
					checkbox.Checked = !string.IsNullOrEmpty(item.Wave.SubnetOutputFile);
				},
				ControlGetter = (checkbox, filePathControl, item) =>
				{
					// Unchecking clears the file. The write happens only when there is a value to
					// clear, so a null file stays null rather than becoming an empty string.
					if (!checkbox.Checked)
					{
						if (!string.IsNullOrEmpty(item.Wave.SubnetOutputFile))
						{
							item.Wave.SubnetOutputFile = string.Empty;
						}
						return;
					}

					// Checked with no path on either side leaves the item untouched, which again
					// keeps a null from being turned into an empty string.
					if (string.IsNullOrEmpty(filePathControl.FilePath) && string.IsNullOrEmpty(item.Wave.SubnetOutputFile))
					{
						return;
					}

					// Otherwise the control's path wins, so a checked box with a cleared path
					// writes an empty string over an existing file.
					item.Wave.SubnetOutputFile = filePathControl.FilePath;
				}
			});

			// A missing start is shown as DateTimeNowMinutePrecision, and the getter always writes
			// the picker value back, so saving turns a null start into that concrete time.
			itemControlsMediator.BindDateTimeControlToProperty(
				dtSubnetOutputStart,
				(picker, item) => { picker.Value = item.Wave.SubnetOutputStart ?? DateTimeNowMinutePrecision; },
				(picker, item) => { item.Wave.SubnetOutputStart = picker.Value; });

			// The setter assigns Value, but the getter reads DoubleValue to fill the double
			// property.
			itemControlsMediator.BindNumericControlToProperty(
				nmSubnetOutputTimeStep,
				(numericControl, item) => { numericControl.Value = item.Wave.SubnetOutputTimeStep; },
				(numericControl, item) => { item.Wave.SubnetOutputTimeStep = numericControl.DoubleValue; });

			// The wave file grid has a single string column that shows each entry's FilePath.
			m_waveTable = new WaveFileTableStartegy(this) {DataGrid = dgvWaveFiles};
			m_waveTable.BindToColumn(colWaveFile, waveFile => waveFile.FilePath,
				new FogSpecialObjectTableStringColumn());

			// Supplies the names for the planning status dropdown column of the source grid.
			var he7PlanningStateNames = new He7PlanningStateNames();

			// The source grid uses the empty lookup initializer; only the planning status column
			// below gets a lookup list.
			m_waveOriginStrategy = new ExistingNetworkItemsGridStrategy
			{
				DataGrid = dgvSubnetSource,
				LookupInitializer = FogTableColumnLookupEmptyInitializer.Instance
			};
			m_waveOriginStrategy.BindToColumn(colSubnetName, listItem => listItem.ItemId,
				new FogSpecialObjectTableStringColumn());
			m_waveOriginStrategy.BindToColumn(colSubnetComments, listItem => listItem.Comments,
				new FogSpecialObjectTableStringColumn());
			m_waveOriginStrategy.BindToColumn(colSubnetPlaningStatus, listItem => listItem.PlanningName,
				new FogSpecialObjectTableStringColumn
				{
					Lookup = new FogTableColumnLookupFromList(he7PlanningStateNames.GetAllNames().ToArray()),
				});

			m_waveSelectedStrategy = new SelectedNetworkItemsGridStrategy {DataGrid = dgvSubnetSelected};
			m_waveSelectedStrategy.BindToColumn(colSubnetSelectedName, listItem => listItem.ItemId,
				new FogSpecialObjectTableStringColumn());
			m_waveSelectedStrategy.BindToColumn(colSubnetSelectedComments, listItem => listItem.Comments,
				new FogSpecialObjectTableStringColumn());

			// Links the source and selected grids with the two buttons that move items between
			// them. Both strategies are initialized in OnLoad before this mediator.
			m_waveSelectionPairMediator = new SelectionGridPairMediator<IHe7NetworkItemForSelection>
			{
				OriginGridStrategy = m_waveOriginStrategy,
				SelectedGridStrategy = m_waveSelectedStrategy,
				SelectButton = btnSubnetToSelected,
				UnselectButton = btnSubnetFromSelected
			};
		}
		
		/// <summary>
		/// Binds overflow, Preissmann slot, manhole surface and filling iteration settings. The
		/// enum settings go through domain comboboxes whose domains are set in OnLoad.
		/// </summary>
		private void DescribePressureOverflowTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			itemControlsMediator.BindCheckBoxToProperty(chkReturnOverflow,
				(checkBox, item) => { checkBox.Checked = item.ReturnOverflow; },
				(checkBox, item) => { item.ReturnOverflow = checkBox.Checked; });

			// The enum is cast to short? to match the domain value, and is converted back with
			// ToNullableEnum, so an empty selection stays null.
			itemControlsMediator.BindDomainComboboxToProperty(cmbManholeOverflowAreaType,
				(control, item) => { control.SelectedDomainValue = (short?)item.ManholeOverflowAreaType; },
				(control, item) => { item.ManholeOverflowAreaType = control.SelectedDomainValue.ToNullableEnum<He7ManholeOverflowAreaType>(); });

			// Null item values are passed to the control as they are, and the getter casts Value
			// back to double?.
			itemControlsMediator.BindNumericControlToProperty(
				nmGlobalManholeOverflowArea,
				(numericControl, item) => { numericControl.Value = item.GlobalManholeOverflowArea; },
				(numericControl, item) => { item.GlobalManholeOverflowArea = (double?)numericControl.Value; });

			itemControlsMediator.BindCheckBoxToProperty(chkPreissmanSlot, (checkBox, item) => { checkBox.Checked = item.PressmannSlot; },
				(checkBox, item) => { item.PressmannSlot = checkBox.Checked; });

			itemControlsMediator.BindDomainComboboxToProperty(cmbManholeSurfaceCalculationMethod,
				(control, item) => { control.SelectedDomainValue = (short?)(item.ManholeSurfaceCalculationMethod); },
				(control, item) => { item.ManholeSurfaceCalculationMethod = control.SelectedDomainValue.ToNullableEnum<He7ExtranManholeSurfaceCalculationMethod>(); });

			itemControlsMediator.BindDomainComboboxToProperty(cmbDischargeLimitationCriterion,
				(control, item) => { control.SelectedDomainValue = (short?)(item.CriticalFlowCriterionMethod); },
				(control, item) => { item.CriticalFlowCriterionMethod = control.SelectedDomainValue.ToNullableEnum<He7CriticalFlowCriterionMethod>(); });

			itemControlsMediator.BindNumericControlToProperty(
				numGlobalManholeSurfaceArea,
				(numericControl, item) => { numericControl.Value = item.GlobalManholeSurfaceArea; },
				(numericControl, item) => { item.GlobalManholeSurfaceArea = (double?)numericControl.Value; });

			itemControlsMediator.BindNumericControlToProperty(
				numTerminationToleranceIteration,
				(numericControl, item) => { numericControl.Value = item.MaxElevationDifferenceFillingIteration; },
				(numericControl, item) => { item.MaxElevationDifferenceFillingIteration = (double?)numericControl.Value; });

			// The iteration count is stored as int?, so Value is cast to that type on the way
			// back.
			itemControlsMediator.BindNumericControlToProperty(
				numMaxIterations,
				(numericControl, item) => { numericControl.Value = item.MaximumFillingIterations; },
				(numericControl, item) => { item.MaximumFillingIterations = (int?)numericControl.Value; });

			// A null setting is shown as checked. The getter always writes a bool, so after a save
			// the value is no longer null.
			itemControlsMediator.BindCheckBoxToProperty(
				chkModerationOfAccelerationTerms,
				(checkBox, item) => { checkBox.Checked = item.ModerationAccelerationTerms2 ?? true; },
				(checkBox, item) => { item.ModerationAccelerationTerms2 = checkBox.Checked; });
		}
		
		/// <summary>
		/// Binds report start and end times, the report time step, the output file names and the
		/// screen output flag.
		/// </summary>
		private void DescribeReportTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
		{
			itemControlsMediator.BindDateTimeControlToProperty(
				dtReportStart,
				(picker, item) => { picker.Value = item.Report.ReportStart ?? DateTimeNowMinutePrecision; },
				(picker, item) => { item.Report.ReportStart = picker.Value; });

			itemControlsMediator.BindDateTimeControlToProperty(
				dtReportEnd,
				(picker, item) => { picker.Value = item.Report.ReportEnd ?? DateTimeNowMinutePrecision; },
				(picker, item) => { item.Report.ReportEnd = picker.Value; });

			// The TimeSpan step is shown as a time of day by adding it to today's date, and only
			// TimeOfDay is read back. For example, 00:15 round-trips unchanged, while a 25-hour
			// step would appear as 01:00 on the next day and return as 01:00.
			itemControlsMediator.BindDateTimeControlToProperty(
				dtReportTimeStep,
				(picker, item) => { picker.Value = DateTime.Today.Add(item.Report.ReportTimeStep); },
				(picker, item) => { item.Report.ReportTimeStep = picker.Value.TimeOfDay; });

			// Text boxes copy the file names directly, with no null or empty handling.
			itemControlsMediator.BindTextBoxToProperty(txtResultsFile,
				(textbox, item) => { textbox.Text = item.Report.ResultsFile; },
				(textbox, item) => { item.Report.ResultsFile = textbox.Text; });

			itemControlsMediator.BindTextBoxToProperty(txtFinalHotStart,
				(textbox, item) => { textbox.Text = item.Report.FinalHotStart; },
				(textbox, item) => { item.Report.FinalHotStart = textbox.Text; });

			itemControlsMediator.BindCheckBoxToProperty(chkScreenOutput,
				(checkBox, item) => { checkBox.Checked = item.Report.ScreenOutput; },
				(checkBox, item) => { item.Report.ScreenOutput = checkBox.Checked; });
		}
		
        /// <summary>
        /// Builds two independent source/selected grid pairs, one for curves and one for diagrams,
        /// each with its own strategies and mediator.
        /// </summary>
        private void DescribeCurvesAndDiagramsTab(FogDataItemControlMediator<IHe7Extran> itemControlsMediator)
        {
            // When AllCurves is set, OnLoad disables the curves selection panel.
            itemControlsMediator.BindCheckBoxToProperty(chkCurvesForAllItems, (checkBox, item) => { checkBox.Checked = item.AllCurves; },
                (checkBox, item) => { item.AllCurves = checkBox.Checked; });

            var he7PlanningStateNames = new He7PlanningStateNames();

            m_curvesOriginStrategy = new ExistingNetworkItemsGridStrategy
            {
                DataGrid = dgvSourceCurves,
                LookupInitializer = FogTableColumnLookupEmptyInitializer.Instance
            };
            m_curvesOriginStrategy.BindToColumn(colCurveName, listItem => listItem.ItemId, new FogSpecialObjectTableStringColumn());
            m_curvesOriginStrategy.BindToColumn(colCurveComments, listItem => listItem.Comments, new FogSpecialObjectTableStringColumn());
            // IsNode is shown through a string column, like the name and comment columns.
            m_curvesOriginStrategy.BindToColumn(colCurveIsManhole, listItem => listItem.IsNode, new FogSpecialObjectTableStringColumn());
            m_curvesOriginStrategy.BindToColumn(colCurvePlaningStatus, listItem => listItem.PlanningName,
                new FogSpecialObjectTableStringColumn
                {
                    Lookup = new FogTableColumnLookupFromList(he7PlanningStateNames.GetAllNames().ToArray()),
                });

            // The selected grid shows ItemName, whereas the source grid shows ItemId.
            m_curvesSelectedStrategy = new SelectedCurveTableStrategy { DataGrid = dgvSelectedCurves };
            m_curvesSelectedStrategy.BindToColumn(colCurvesSelectedName, listItem => listItem.ItemName,
                new FogSpecialObjectTableStringColumn());
            m_curvesSelectedStrategy.BindToColumn(colCurvesSelectedIsManhole, listItem => listItem.IsNode,
                new FogSpecialObjectTableStringColumn());

            // This curve mediator and the curve selected strategy both receive ParameterSet in
            // OnLoad before their Initialize calls.
            m_curvesMediator = new SelectedCurveGridPairMediator
            {
                OriginGridStrategy = m_curvesOriginStrategy,
                SelectedGridStrategy = m_curvesSelectedStrategy,
                SelectButton = btnSelectCurve,
                UnselectButton = btnUnselectCurve
            };

            // Built the same way as the curves source grid, but over the diagram grid and columns.
            m_diagramsOriginStrategy = new ExistingNetworkItemsGridStrategy
            {
                DataGrid = dgvSourceDiagrams,
                LookupInitializer = FogTableColumnLookupEmptyInitializer.Instance
            };

            m_diagramsOriginStrategy.BindToColumn(colDiagramName, listItem => listItem.ItemId, new FogSpecialObjectTableStringColumn());
            m_diagramsOriginStrategy.BindToColumn(colDiagramComments, listItem => listItem.Comments, new FogSpecialObjectTableStringColumn());
            m_diagramsOriginStrategy.BindToColumn(colDiagramIsManhole, listItem => listItem.IsNode, new FogSpecialObjectTableStringColumn());
            m_diagramsOriginStrategy.BindToColumn(colDiagramPlanningStatus, listItem => listItem.PlanningName,
                new FogSpecialObjectTableStringColumn
                {
                    Lookup = new FogTableColumnLookupFromList(he7PlanningStateNames.GetAllNames().ToArray()),
                });

            m_diagramsSelectedStrategy = new SelectedDiagramTableStrategy { DataGrid = dgvTargetDiagrams };
            m_diagramsSelectedStrategy.BindToColumn(colSelectedDiagramName, listItem => listItem.ItemName, new FogSpecialObjectTableStringColumn());
            m_diagramsSelectedStrategy.BindToColumn(colSelectedDiagramIsManhole, listItem => listItem.IsNode, new FogSpecialObjectTableStringColumn());

            m_diagramsMediator = new SelectedDiagramGridPairMediator
            {
                OriginGridStrategy = m_diagramsOriginStrategy,
                SelectedGridStrategy = m_diagramsSelectedStrategy,
                SelectButton = btnSelectDiagram,
                UnselectButton = btnUnselectDiagram
            };
        }

		/// <summary>
		/// DefaultItemId is pushed to the mediator before selecting, so the selection uses the
		/// current value.
		/// </summary>
		protected override void SelectDefaultItem()
		{
			m_mediator.DefaultItemId = DefaultItemId;
			m_mediator.SelectDefaultItem();
		}
		
		/// <summary>
		/// Casts ParameterSet on each access; a parameter set of any other type raises
		/// InvalidCastException.
		/// </summary>
		private IFogUniqueIdRowProviderDataset<IHe7Extran> Dataset => ((IHe7ExtranParameterSet)ParameterSet).Dataset;

        private IHe7NetworkSelectionDataSource NetworkSelectionDataSource => ((IHe7ExtranParameterSet)ParameterSet).NetworkSelectionDataSource;

        /// <summary>
        /// Initializes the tab objects created by the Describe methods, then loads data. Any
        /// exception stops the remaining steps and is reported to the user.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Both expert group boxes follow the project's Extran expert mode input setting.
                gbExpert.Visible = gbExpertDryWeather.Visible = ((IHe7InputSettings)Structure.Project.SettingsManager.InputSettings).ExtranExpertMode;

                // The wave table is initialized before its constructor factory is assigned.
                m_waveTable.Initialize();
                m_waveTable.ConstructorFactory = new He7WaveFileConstructor();

                m_waveOriginStrategy.Initialize();
                m_curvesOriginStrategy.Initialize();
                m_diagramsOriginStrategy.Initialize();

                m_waveSelectedStrategy.Initialize();

                // The selected curve and diagram strategies need ParameterSet before Initialize.
                m_diagramsSelectedStrategy.ParameterSet = ParameterSet;
                m_diagramsSelectedStrategy.Initialize();
                m_curvesSelectedStrategy.ParameterSet = ParameterSet;
                m_curvesSelectedStrategy.Initialize();

                // Paired only after both of its grid strategies have been initialized.
                m_waveSelectionPairMediator.Initialize();

                m_curvesMediator.ParameterSet = ParameterSet;
                m_curvesMediator.Initialize();

                m_diagramsMediator.ParameterSet = ParameterSet;
                m_diagramsMediator.Initialize();
                // The parameter set id comboboxes are filled before the main mediator is
                // initialized.
                InitializeParameterSetIdsComboboxes();

                // Combobox domains come from the dataset's ESRI field definitions and must be set
                // before values bound to them are shown.
                cmbManholeOverflowAreaType.Domain = Dataset.Element.Fields.FindESRIField("TypeManholeOverflowArea").Domain;
                cmbManholeSurfaceCalculationMethod.Domain = Dataset.Element.Fields.FindESRIField("ManholeSurfaceCalculationMethod").Domain;
                cmbDischargeLimitationCriterion.Domain = Dataset.Element.Fields.FindESRIField("CriticalFlowCriterionMethod").Domain;

                // Dataset, default id and maximum id length are all configured before Initialize.
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();

                // The wave source grid gets its own list copy of the collected items, separate
                // from the m_networkItems field.
                m_networkItems = NetworkSelectionDataSource.CollectNetworkItems();
                m_waveOriginStrategy.Items = new List<IHe7NetworkItemForSelection>(m_networkItems);
                m_waveOriginStrategy.UpdateValues();

	            // With no current item, allCurves stays false and the curves panel remains
	            // enabled.
	            var allCurves = false;
                if (m_mediator.CurrentItem != null)
                {
                    allCurves = m_mediator.CurrentItem.AllCurves;
                }
                pnlCurves.Enabled = !allCurves;

                ValidateControl();
            }
            catch (Exception exception)
            {
                // Exceptions from any step above end up here, so later initialization is skipped
                // once a step fails.
                this.ShowUnknownErrorMessage(exception);
            }
        }
    }
}
