/*
 * Event handlers and helpers for the Extran parameter panel keep its checkboxes, panels and
 * network item lists in step with the parameter set selected through m_mediator. OnActivated
 * builds three group filter strategies bound to combo boxes, fills the curves and diagrams origin
 * lists and wires the group change events, which lets those lists follow later group selections.
 * ValidateControl refreshes the wave table and the selected wave, curves and diagrams lists from
 * m_mediator.CurrentItem. Buttons copy times from the linked Hystem set, copy the simulation range
 * into the report range, or start a simulation, showing failures as messages. Dispose releases the
 * mediators and list strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.Simulation;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal partial class He7ExtranParametersControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        #region Private methods

        /// <summary>
        /// The curves origin list shows every network item when the current item asks for curves on
        /// all items, when no group is selected, or when the selected filter is neither a single
        /// group nor a meta group. Otherwise it shows only that group's items. Each case assigns a
        /// fresh list, so the strategy never holds m_networkItems itself.
        /// </summary>
        private void UpdateCurvesNetworkList()
        {
            // Before the network items are loaded there is nothing to filter, so the current list
            // is left as it is.
            if (m_networkItems == null)
            {
                return;
            }

            IHe7GenericGroupFilter curvesGroupFilter = m_groupFilterStrategyCurves?.SelectedGroup;
            // Comparing with true turns a null mediator or null current item into false instead of
            // throwing.
            bool showAllItems =
                m_mediator?.CurrentItem?.AllCurves == true ||
                curvesGroupFilter == null ||
                (
                    curvesGroupFilter.Type != EGroupFilterType.SingleGroup &&
                    curvesGroupFilter.Type != EGroupFilterType.MetaGroup
                );

            m_curvesOriginStrategy.Items = showAllItems
                ? new List<IHe7NetworkItemForSelection>(m_networkItems)
                : GetNetworkItemsForGroup(m_groupFilterStrategyCurves.SelectedGroup);
            m_curvesOriginStrategy.UpdateValues();
        }

        /// <summary>
        /// Same rule as the curves list, but without the all-curves check.
        /// </summary>
        private void UpdateDiagramsNetworkList()
        {
            if (m_networkItems == null)
            {
                return;
            }

            IHe7GenericGroupFilter diagramsGroupFilter = m_groupFilterStrategyDiagrams?.SelectedGroup;
            bool showAllItems = diagramsGroupFilter == null ||
                                (diagramsGroupFilter.Type != EGroupFilterType.SingleGroup &&
                                 diagramsGroupFilter.Type != EGroupFilterType.MetaGroup);

            m_diagramsOriginStrategy.Items = showAllItems
                ? new List<IHe7NetworkItemForSelection>(m_networkItems)
                : GetNetworkItemsForGroup(m_groupFilterStrategyDiagrams.SelectedGroup);
            m_diagramsOriginStrategy.UpdateValues();
        }

        /// <summary>
        /// Nodes are matched against the group's manhole ids and all other items against its pipe
        /// ids. Example: for a group holding manhole M1 and pipe P2, node M1 and link P2 are kept,
        /// and a node with id P2 is dropped.
        /// </summary>
        private IList<IHe7NetworkItemForSelection> GetNetworkItemsForGroup(IHe7GenericGroupFilter groupName)
        {
            // A null group returns a copy of the full list, the same result as the callers'
            // show-all case.
            if (groupName == null)
            {
                return new List<IHe7NetworkItemForSelection>(m_networkItems);
            }

            IEnumerable<string> manholesIds = He7GroupQueryHelper.GetGroupItems(Structure["Manhole"], groupName, true);
            IEnumerable<string> pipesIds = He7GroupQueryHelper.GetGroupItems(Structure["Pipe"], groupName, true);

            List<IHe7NetworkItemForSelection> filteredNetworkItems = new List<IHe7NetworkItemForSelection>();

            foreach (IHe7NetworkItemForSelection item in m_networkItems)
            {
                if (item.IsNode)
                {
                    if (manholesIds.Contains(item.ItemId))
                    {
                        filteredNetworkItems.Add(item);
                    }

                    // Skipping ahead keeps a node from being matched against pipe ids, even when a
                    // pipe has the same id.
                    continue;
                }

                if (pipesIds.Contains(item.ItemId))
                {
                    filteredNetworkItems.Add(item);
                }
            }

            return filteredNetworkItems;

        }


        /// <summary>
        /// Clears the list mediator's selection and uninitializes it, then disposes the item
        /// controls mediator, the wave table and the six origin and selected strategies. It is
        /// called only from Dispose when disposing is true.
        /// </summary>
        private void DisposeMediators()
        {
            m_mediator.ListMediator.CurrentItem = null;
            m_mediator.ListMediator.Uninitialize();
            m_mediator.ItemControlsMediator.Dispose();

            m_waveTable.Dispose();
            m_curvesOriginStrategy.Dispose();
            m_curvesSelectedStrategy.Dispose();

            m_diagramsOriginStrategy.Dispose();
            m_diagramsSelectedStrategy.Dispose();

            m_waveOriginStrategy.Dispose();
            m_waveSelectedStrategy.Dispose();
        }

        /// <summary>
        /// The parameter group is enabled only while an item is selected. The wave and selected
        /// lists are refreshed every time, so they also empty out when no item is selected.
        /// </summary>
        private void ValidateControl()
        {
            var enabled = m_mediator.CurrentItem != null;
            if (gbParameters.Enabled != enabled) //peformance
            {
                gbParameters.Enabled = enabled;
            }

            UpdateWaveFilesList();
            UpdateSelectedWaveList();
            UpdateSelectedCurvesList();
            UpdateSelectedDiagramsList();
        }

        private void UpdateSelectedCurvesList()
        {
            m_curvesSelectedStrategy.CurrentItem = m_mediator.CurrentItem;
            m_curvesSelectedStrategy.UpdateValues();
        }

        private void UpdateSelectedDiagramsList()
        {
            m_diagramsSelectedStrategy.CurrentItem = m_mediator.CurrentItem;
            m_diagramsSelectedStrategy.UpdateValues();
        }

        private void UpdateSelectedWaveList()
        {
            // With no current item the strategy receives a null wave.
            m_waveSelectedStrategy.ExtranWave = m_mediator.CurrentItem != null ? m_mediator.CurrentItem.Wave : null;
            m_waveSelectedStrategy.UpdateValues();
        }

        private void chkVariableTimeStep_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTimeStepLabels();
        }

        private void UpdateTimeStepLabels()
        {
            // Exactly one of the two labels is visible: the fixed time step label, or the maximum
            // time step label when the step is variable.
            lblTimeStep.Visible = !chkVariableTimeStep.Checked;
            lblMaxTimeStep.Visible = chkVariableTimeStep.Checked;
        }

        /// <summary>
        /// Minimum pipe length and time step pipe extension exclude each other: checking one
        /// unchecks the other. The change made from code is passed to the item controls mediator.
        /// Unchecking does not bounce back, because each handler acts only when its own box becomes
        /// checked.
        /// </summary>
        private void chkMinPipeLength_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMinPipeLength.Checked)
            {
                chkTimeStepPipeExtension.Checked = false;
                OnControlUpdatedFromCode(chkTimeStepPipeExtension);
            }
        }

        /// <summary>
        /// A null mediator means nothing is reported yet; ItemControlsMediator itself is not
        /// null-checked.
        /// </summary>
        private void OnControlUpdatedFromCode(Control control)
        {
            m_mediator?.ItemControlsMediator.OnControlUpdated(control);
        }

        private void chkTimeStepPipeExtension_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTimeStepPipeExtension.Checked)
            {
                chkMinPipeLength.Checked = false;
                OnControlUpdatedFromCode(chkMinPipeLength);
            }
        }

        /// <summary>
        /// Copies simulation start and end from the Hystem parameter set named by the item's
        /// HystemParameterSetId. It stops with a warning when that id is empty or matches no set.
        /// </summary>
        private void btnTransferFromHystem_Click(object sender, EventArgs e)
        {
            if (m_mediator.CurrentItem == null)
            {
                return;
            }

            IHe7Extran extran = m_mediator.CurrentItem;

            if (string.IsNullOrEmpty(extran.HystemParameterSetId))
            {
                CommonUtils.ShowWarningMessage(this, Properties.Resources.HYSTEM_PARAMETER_ID_IS_NOT_SPECIFIED);
                return;
            }

            // The Hystem sets are read from the parent's HystemParameterSets dataset and looked up
            // by id.
            IHe7Hystem hystem = ((IHe7HystemParameterSet)ParameterSet.Parent["HystemParameterSets"]).Dataset.Items
                .GetById(extran.HystemParameterSetId);

            if (hystem == null)
            {
                CommonUtils.ShowWarningMessage(this, Properties.Resources.HYSTEM_PARAMETER_ID_IS_INVALID);
                return;
            }

            extran.SimulationStart = hystem.SimulationStart;
            extran.SimulationEnd = hystem.SimulationEnd;
        }

        private void chkDryTimeStepSameAsSimulation_CheckedChanged(object sender, EventArgs e)
        {
            if (m_mediator.CurrentItem == null)
            {
                return;
            }

            // The separate dry weather time step panel is usable only when it is not tied to the
            // simulation time step.
            pnlDryWeatherTimeStep.Enabled = !chkDryTimeStepSameAsSimulation.Checked;
        }

        private void cmbManholeOverflowAreaType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that converts to no enum value gives null, which disables the panel
            // below.
            He7ManholeOverflowAreaType? selectedType =
                cmbManholeOverflowAreaType.SelectedDomainValue.ToNullableEnum<He7ManholeOverflowAreaType>();

            pnlGlobalmanholeOverflowArea.Enabled = selectedType ==
                                                   He7ManholeOverflowAreaType.GlobalOverflowArea;
        }

        /// <summary>
        /// The report range is set to the simulation range, nulls included. The date pickers are
        /// updated only for values that exist, because they need a concrete DateTime.
        /// </summary>
        void btnTransferFromSimulation_Click(object sender, EventArgs e)
        {
            if (m_mediator.CurrentItem == null)
            {
                return;
            }

            IHe7Extran extran = m_mediator.CurrentItem;

            extran.Report.ReportStart = extran.SimulationStart;
            extran.Report.ReportEnd = extran.SimulationEnd;
            if (extran.SimulationStart.HasValue)
            {
                dtReportStart.Value = (DateTime)extran.SimulationStart;
            }

            if (extran.SimulationEnd.HasValue)
            {
                dtReportEnd.Value = (DateTime)extran.SimulationEnd;
            }
        }

        #endregion

        private void chkCurvesForAllItems_CheckedChanged(object sender, EventArgs e)
        {
            bool allCurves = chkCurvesForAllItems.Checked;
            // When curves apply to all items, the per-item curve panel is disabled.
            pnlCurves.Enabled = allCurves == false;
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Group selection is switched off only on the curves and diagrams combo boxes, not on
            // the simulation group combo box.
            cbGroupCurves.SupportsSelection = cbGroupDiagrams.SupportsSelection = false;
            m_groupFilterStrategyCurves = new He7GroupFilterStrategy(Structure) { Combobox = cbGroupCurves };
            m_groupFilterStrategyDiagrams = new He7GroupFilterStrategy(Structure) { Combobox = cbGroupDiagrams };
            m_groupFilterStrategySimulation = new He7GroupFilterStrategy(Structure) { Combobox = cmbGroupToSimulate };

            // Strategies must be created and initialized before the network list updates below
            // read their SelectedGroup.
            m_groupFilterStrategyCurves.Initialize();
            m_groupFilterStrategyDiagrams.Initialize();
            m_groupFilterStrategySimulation.Initialize();


            // A null current item leaves the simulation group text null.
            cmbGroupToSimulate.Text = m_mediator.CurrentItem?.GroupId;

            UpdateDiagramsNetworkList();
            UpdateCurvesNetworkList();
            InitializeParameterSetIdsComboboxes();
            UpdateDryWeatherControlsEnabledState(m_mediator.CurrentItem);
        }

        /// <summary>
        /// Subscribes the group change events and fills the Hystem and evaporation drop-downs from
        /// the parent sets with those names.
        /// </summary>
        private void InitializeParameterSetIdsComboboxes()
        {
            cbGroupCurves.SelectedGroupChanged += cmbGroupIdForCurves_SelectedIndexChanged;
            cbGroupDiagrams.SelectedGroupChanged += cmbGroupIdForDiagrams_SelectedIndexChanged;
            InitializeParameterSetIdsDropDown(cmbHystemParameterSet, "HystemParameterSets");
            InitializeParameterSetIdsDropDown(cmbEvaporation, "Evaporation");
            UpdateWaveFilesList();
        }

        private void UpdateWaveFilesList()
        {

            // Binds the wave table to the current item's wave, or to null when no item is
            // selected.
            m_waveTable.ExtranWave = m_mediator.CurrentItem != null ? m_mediator.CurrentItem.Wave : null;

            if (m_waveTable.ExtranWave != null)
            {
                // ToList takes a snapshot, so wave files without a path can be removed without
                // changing the collection being enumerated.
                foreach (IHe7WaveFile waveFile in m_waveTable.ExtranWave.WaveFiles.Where(item => string.IsNullOrEmpty(item.FilePath)).ToList())
                {
                    m_waveTable.ExtranWave.WaveFiles.Remove(waveFile);
                }
            }

            m_waveTable.UpdateValues();
        }

        /// <summary>
        /// A simulation starts only when the current item's row is unchanged, that is, saved.
        /// Simulation and validation errors show a warning, export/import errors an error, cancels
        /// and aborts an info message, and anything else the unknown error dialog.
        /// </summary>
        private void btnSimulation_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_mediator.CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
                {
                    throw new FogValidationException(Properties.Resources.SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET);
                }

                // The stored GroupId is turned back into a group filter for the run.
                var groupFilter = He7GroupFilterProvider.GetGroupFilterFromStandarizedGroupName(Structure, m_mediator.CurrentItem.GroupId);

                var simulationParameters = new He7SimulationParameters
                {
                    MainParameterSetId = m_mediator.CurrentItem.Name,
                    GroupFilter = groupFilter,
                    SimulationType = He7SimulationType.Extran
                };
                ((IHe7ParameterSets)ParameterSet.Parent).StartSimulation(simulationParameters);
            }
            catch (FogSimulationException fe)
            {
                CommonUtils.ShowWarningMessage(this, fe.Message);
            }
            catch (FogValidationException fe)
            {
                CommonUtils.ShowWarningMessage(this, fe.Message);
            }
            catch (FogExportImportException fs)
            {
                CommonUtils.ShowErrorMessage(this, fs.Message);
            }
            catch (UserCanceledException uce)
            {
                CommonUtils.ShowInfoMessage(this, uce.Message);
            }
            catch (OperationAbortedException oae)
            {
                CommonUtils.ShowInfoMessage(this, oae.Message);
            }
            catch (Exception comEx)
            {
                CommonUtils.ShowUnknownErrorMessage(this, comEx);
            }
        }

        private void txtDryWeatherInputFile_Load(object sender, EventArgs e)
        {
            // Reapplies the dry weather enabled state for the current item when the input file
            // control loads.
            UpdateDryWeatherControlsEnabledState(m_mediator.CurrentItem);
        }

        public IFogStructure Structure { get; set; }

        protected override void UpdateDefaultButton()
        {
            base.UpdateDefaultButton();
        }

        private void cmbGroupIdForCurves_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCurvesNetworkList();
        }

        private void cmbGroupIdForDiagrams_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDiagramsNetworkList();
        }

        public FogHelpCodes HelpCode => FogHelpCodes.ParameterExtran;

        /// <summary>
        /// Forces the .idbr extension when the field loses focus: run\out.txt becomes run\out.idbr,
        /// and a path without an extension gets one added. The comparison is case-sensitive, so
        /// .IDBR is rewritten as .idbr. Empty paths are left alone.
        /// </summary>
        private void txtResultsFile_Leave(object sender, EventArgs e)
        {
            string filePath = txtResultsFile.FilePath;

            if (!string.IsNullOrEmpty(filePath) && System.IO.Path.GetExtension(filePath) != ".idbr")
            {
                txtResultsFile.FilePath = System.IO.Path.ChangeExtension(filePath, ".idbr");
            }
        }

        private void chkSurfaceInflow_CheckedChanged(object sender, EventArgs e)
        {
            // Surface inflow settings are editable only while surface inflow is checked.
            pnlSurfaceInflow.Enabled = chkSurfaceInflow.Checked;
        }

        private void chkDryWeatherSimulation_CheckedChanged(object sender, EventArgs e)
        {
            // Dry weather inflow settings are editable only while dry weather simulation is
            // checked.
            pnlDryWeatherInflow.Enabled = chkDryWeatherSimulation.Checked;
        }


        protected override void Dispose(bool disposing)
        {
            // Mediators and strategies are released only on an explicit dispose with a components
            // container present; base disposal always runs afterward.
            if (disposing && (components != null))
            {
                DisposeMediators();
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
