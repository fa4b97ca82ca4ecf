/*
 * Runs the editor for Hystem simulation parameter items: a list on the left, a field panel bound
 * to the selected item, a rain-assignment grid for rain gauges or a single-row grid for a rain
 * raster, and buttons to start a simulation or show the raster on the map. The constructor wires
 * every control to the item through a list mediator and an item-controls mediator. OnLoad then
 * gives both grid strategies the parameter set and initializes them before the mediator receives
 * its dataset. When the selected item or one of its properties changes, the nested mediator calls
 * back into the control, which refreshes both grids and decides which one is visible.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments;
using FOG.Project.HystemExtran7.Structure;
using FOG.Project.Objects.Row;
using FOG.Project.Simulation;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
  internal partial class He7HystemParametersControl : FogParameterControl, IFogParameterControlHelpCode, IBelnoTraAware, IFogStructureAware
  {
    /// <summary>
    /// Owns the item list, the current item and the control bindings; the nested grid strategies
    /// reach the current item through it.
    /// </summary>
    private readonly He7HystemControlMediator m_mediator;
    /// <summary>
    /// Fills dgvRain with the current item's rain gauge to rain series assignments.
    /// </summary>
    private readonly RaingaugeTableStrategy m_assignmentTableRaingauge;
    /// <summary>
    /// Keeps the one-row dgvRainRaster in step with the current item's RainRasterId.
    /// </summary>
    private readonly RainRasterTableStrategy m_assignmentTableRainRaster;
    /// <summary>
    /// Rebuilt on every activation so the group combobox reflects the current structure.
    /// </summary>
    private He7GroupFilterStrategy m_groupFilterStrategySimulation;

    public He7HystemParametersControl()
    {
      InitializeComponent();
      // The mediator receives this control so that its item-changed and property-changed overrides
      // can call back into it.
      var mediator = new He7HystemControlMediator(this);
      ((FogParametersListToControlMediator<IHe7Hystem>)mediator).ListMediator = (new DatasetItemListMediator<IHe7Hystem>()
      {
        AddButton = btnAdd,
        DeleteButton = btnDelete,
        RenameButton = btnRename,
        CopyButton = btnCopy,
        ItemsList = lbItems,
        NameManipulationStrategy = (IFogItemNameManipulationStrategy<IHe7Hystem>)new SimpleItemNameManipulationStrategy<IHe7Hystem>()
        {
          // Used as the prompt text when a new item is named.
          NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
        }
      });
      m_mediator = mediator;
      // Renames made through the list are passed on to the base control's rename handling.
      m_mediator.ListMediator.ItemRenamed += new RenameDatasetItemEventHandler(base.ListMediatorOnItemRenamed);
      var fogDataItemControlMediator = new FogDataItemControlMediator<IHe7Hystem>();
      m_mediator.ItemControlsMediator = fogDataItemControlMediator;
      // Radio buttons and enum values are matched by array position, so both arrays must keep the
      // same order and length.
      var rainOriginBinding = new FogRadioButtonGroupBinding<IHe7Hystem, He7RainOrigin>(
        new[]
        {
          rbConstantRainfallDistribution,
          rbInconstantRainfallDistribution,
          rbRainRasterRainfallDistribution
        },
        new[]
        {
          He7RainOrigin.RaingaugeConstant,
          He7RainOrigin.RaingaugeInconstant,
          He7RainOrigin.RainRaster
        })
      {
        // Writes the checked button's enum value into the item; ItemExtractor reads it back to
        // check a button, and RaingaugeInconstant is the fallback value.
        ControlGetter = (rainOrigin, item) => item.RainOrigin = rainOrigin,
        ItemExtractor = item => item.RainOrigin,
        DefaultValue = He7RainOrigin.RaingaugeInconstant
      };
      fogDataItemControlMediator.Bind(rainOriginBinding);
      // Name is bound in both directions even though the designer makes txtId read-only.
      fogDataItemControlMediator.BindTextBoxToProperty((TextBox)txtId, (textbox, item) => textbox.Text = item.Name, (textbox, item) => item.Name = textbox.Text);
      fogDataItemControlMediator.BindTextBoxToProperty((TextBox)txtUserName, (textbox, item) => textbox.Text = item.UserName, (textbox, item) => item.UserName = textbox.Text);
      fogDataItemControlMediator.BindTextBoxToProperty((TextBox)txtComments1, (textbox, item) => textbox.Text = item.Comments1, (textbox, item) => item.Comments1 = textbox.Text);
      fogDataItemControlMediator.BindTextBoxToProperty((TextBox)txtComments2, (textbox, item) => textbox.Text = item.Comments2, (textbox, item) => item.Comments2 = textbox.Text);
      // An item with no SimulationStart shows DateTimeNowMinutePrecision; the picker's value is
      // written back when the control updates the item.
      fogDataItemControlMediator.BindDateTimeControlToProperty(dtSimulationStart, (picker, item) => picker.Value = item.SimulationStart ?? DateTimeNowMinutePrecision, (picker, item) => item.SimulationStart = picker.Value);
      // Same fallback as the start picker, for SimulationEnd.
      fogDataItemControlMediator.BindDateTimeControlToProperty(dtSimulationEnd, (picker, item) => picker.Value = item.SimulationEnd ?? DateTimeNowMinutePrecision, (picker, item) => item.SimulationEnd = picker.Value);
      // Ties the 0 to 100 trackbar to the two percent fields; a null
      // PercentOfPipeWaterFlowingInToManhole is shown as 0, and the scroller's value is stored
      // back as the percent going to the downstream manhole.
      fogDataItemControlMediator.Bind(new FogPercentScrollerControlBinding<IHe7Hystem>(slFromToManhole, nmPercentToFromManhole, nmPercentToToManhole)
      {
        ControlSetter = (percentMediator, item) => percentMediator.SetToValue(item.PercentOfPipeWaterFlowingInToManhole.GetValueOrDefault()),
        ControlGetter = (scroller, item) => item.PercentOfPipeWaterFlowingInToManhole = (double?)scroller.Value
      });
      // WithPollutantSimulation is a plain bool, so it is copied without a default.
      fogDataItemControlMediator.BindCheckBoxToProperty(chkPollutantSimulation, (checkBox, item) => checkBox.Checked = item.WithPollutantSimulation, (checkBox, item) => item.WithPollutantSimulation = checkBox.Checked);
      // The file path control is bound through FilePath, not Text, in both directions.
      fogDataItemControlMediator.BindTextBoxToProperty(txtResultsFile, (textbox, item) => textbox.FilePath = item.ResultDatabase, (textbox, item) => item.ResultDatabase = textbox.FilePath);
      // A null ScreenOutput shows as unchecked, and saving from the box always stores true or
      // false.
      fogDataItemControlMediator.BindCheckBoxToProperty(chkScreenOutput, (checkBox, item) => checkBox.Checked = item.ScreenOutput.GetValueOrDefault(), (checkBox, item) => item.ScreenOutput = checkBox.Checked);
      // Selection is by Evaporation id; a selected value that is not a string is stored as null.
      fogDataItemControlMediator.BindKeyValueComboboxToProperty((FOGKeyValueCombobox)cmbEvaporation, (control, item) => control.SelectItemByValue(item.Evaporation), (control, item) => item.Evaporation = control.GetSelectedValue() as string);
      // Until a group filter collection is assigned in OnActivated, this binding neither shows nor
      // stores the item's GroupName.
      fogDataItemControlMediator.Bind(new GroupComboboxBinding<IHe7Hystem>(cmbGroupToSimulate)
      {
        ControlSetter = (combobox, item) => { if (combobox.GroupFilterCollection != null) { combobox.Text = item.GroupName; } },
        ControlGetter = (combobox, item) => { if (combobox.GroupFilterCollection != null) { item.GroupName = combobox.Text; } }
      });

      // The raingauge grid is data bound; its columns get their property names here.
      m_assignmentTableRaingauge = new RaingaugeTableStrategy(this)
      {
        DataGrid = dgvRain
      };
      // BindToColumn turns each lambda into a DataPropertyName and stores the cell behavior in the
      // column's Tag.
      m_assignmentTableRaingauge.BindToColumn(colRaingaugeId, rainAssignment => rainAssignment.RaingaugeId, new FogSpecialObjectTableStringColumn());
      m_assignmentTableRaingauge.BindToColumn(colRainSeriesId, rainAssignment => rainAssignment.RainserieId, new FogSpecialObjectTableStringColumn());
      m_assignmentTableRaingauge.BindToColumn(colRainStart, rainAssignment => rainAssignment.RainStart, new FogSpecialObjectTableDateTimeColumn());
      m_assignmentTableRaingauge.BindToColumn(colRainEnd, rainAssignment => rainAssignment.RainEnd, new FogSpecialObjectTableDateTimeColumn());
      m_assignmentTableRaingauge.BindToColumn(colPreRain, rainAssignment => rainAssignment.PreRain, new FogSpecialObjectTableDateTimeColumn());

      // The raster grid gets no column bindings; RainRasterTableStrategy fills its single row by
      // hand.
      m_assignmentTableRainRaster = new RainRasterTableStrategy(this)
      {
        DataGrid = dgvRainRaster
      };

      // Matches the extension forced in txtResultsFile_Leave and used for generated result names.
      txtResultsFile.DefaultExtension = ".idbr";
    }

    protected override void SelectDefaultItem()
    {
      // The mediator must know the default id before it can select that item.
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    /// <summary>
    /// Assumes ParameterSet implements IHe7HystemParameterSet; any other set makes this cast throw.
    /// </summary>
    private IFogUniqueIdRowProviderDataset<IHe7Hystem> Dataset => ((IHe7HystemParameterSet)ParameterSet).Dataset;
    public IBelnoTra Extension { get; set; }

    /// <summary>
    /// Order matters: both strategies need ParameterSet and Initialize before
    /// InitializeParameterSetIdsComboboxes calls their UpdateValues, and the mediator needs its
    /// default id, dataset and id length before its own Initialize.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      try
      {
        base.OnLoad(e);
        m_assignmentTableRaingauge.ParameterSet = ParameterSet;
        m_assignmentTableRaingauge.Initialize();
        m_assignmentTableRainRaster.ParameterSet = ParameterSet;
        m_assignmentTableRainRaster.Initialize();

        InitializeParameterSetIdsComboboxes();
        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
        m_mediator.Initialize();
      }
      catch (Exception ex)
      {
        // Any load failure is shown to the user instead of escaping from the form's load event.
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    private void OnCurrentItemChanged()
    {
      // Without a current item the whole parameter group box is disabled.
      bool hasItemSelected = m_mediator.CurrentItem != null;
      if (gbParameters.Enabled != hasItemSelected)
      {
        gbParameters.Enabled = hasItemSelected;
      }
      // Both grids are refreshed on every selection change, so leaving an item also clears or
      // reloads their contents.
      UpdateRainSerieAssignments();
      UpdateRainRasterList();

      // SetRainOriginControlsVisibility reads CurrentItem.RainOrigin directly, so it is only
      // called when an item is selected.
      if (hasItemSelected)
      {
        SetRainOriginControlsVisibility();
      }
    }

    private void OnCurrentItemPropertyChanged()
    {
      // A property change may switch the rain origin or move the simulation period, and both
      // affect which grid shows and whether the raster button is enabled.
      SetRainOriginControlsVisibility();
    }

    /// <summary>
    /// Forwards the base mediator's item events to the owning control after the base handling has
    /// run.
    /// </summary>
    private class He7HystemControlMediator : FogParametersListToControlMediator<IHe7Hystem>
    {
      private readonly He7HystemParametersControl m_parent;

      public He7HystemControlMediator(He7HystemParametersControl parent)
      {
        m_parent = parent;
      }

      protected override void OnItemChanged(object sender, EventArgs e)
      {
        base.OnItemChanged(sender, e);

        m_parent.OnCurrentItemChanged();
      }

      protected override void OnItemPropertyChanged(object sender, EventArgs e)
      {
        base.OnItemPropertyChanged(sender, e);

        m_parent.OnCurrentItemPropertyChanged();
      }

      protected override void OnItemAdded(object sender, EventArgs e)
      {

        // The proposed name is built from the project file name and the new item's name, for
        // example a project file "Net.prj" and item "H1" give "Net.prj-H1_HYS.idbr".
        string projectFileName = Path.GetFileName(m_parent.Structure.Project.ProjectPath);
        m_parent.txtResultsFile.Text = projectFileName + "-" + m_parent.m_mediator.CurrentItem.Name + "_HYS.idbr";
        // Text set from code is reported to the item-controls mediator, which holds the binding
        // that writes FilePath into ResultDatabase.
        m_parent.OnControlUpdatedFromCode(m_parent.txtResultsFile);
      }
    }

    private void OnControlUpdatedFromCode(Control control)
    {
      // Only the mediator reference is checked for null here; its ItemControlsMediator is used as
      // is.
      var handler = m_mediator;
      handler?.ItemControlsMediator.OnControlUpdated(control);
    }

    /// <summary>
    /// Manages the data-bound rain assignment grid and keeps series, start and end consistent when
    /// the series combo cell changes.
    /// </summary>
    private class RaingaugeTableStrategy : DataGridViewStrategy
    {
      private readonly He7HystemParametersControl m_parent;

      public RaingaugeTableStrategy(He7HystemParametersControl parent)
      {
        m_parent = parent;
      }

      public IFogParameterSet ParameterSet { get; set; }
      /// <summary>
      /// Cached by UpdateValues; the change handlers look up series in it, so UpdateValues must run
      /// before any cell edit.
      /// </summary>
      private IFogUniqueIdRowProviderDataset<IHe7RainSerie> RainserieDataset { get; set; }

      private IFogUniqueIdRowProviderDataset<IHe7Raingauge> GetRaingaugeDataset()
      {
        // The sibling parameter set is looked up by name on the parent and cast; a missing or
        // differently typed set makes this throw.
        return ((IFogIndependentParameterSet<IHe7Raingauge>)ParameterSet.Parent["Raingauge"]).Dataset;
      }

      private IFogUniqueIdRowProviderDataset<IHe7RainSerie> GetRainserieDataset()
      {
        return ((IFogIndependentParameterSet<IHe7RainSerie>)ParameterSet.Parent["Rainseries"]).Dataset;
      }

      /// <summary>
      /// An "as" cast, so a dataset of another type yields null here.
      /// </summary>
      private He7HystemRainDataset RainAssignmentDataset => ((IHe7HystemParameterSet)ParameterSet).RainAssignmentDataset as He7HystemRainDataset;

      public void BindToColumn<TProperty>(DataGridViewColumn column, Expression<Func<IHe7HystemRainAssignment, TProperty>> propertyExpression, IFogSpecialObjectTableColumn columnBehavior)
      {
        column.DataPropertyName = CommonUtils.GetPropertyName(propertyExpression);
        column.Tag = columnBehavior;
      }

      /// <summary>
      /// True only in RaingaugeConstant mode, where one series choice applies to every row; false
      /// when no item is selected.
      /// </summary>
      private bool ChangeAllRainseriesSimultaneously
      {
        get
        {
          var hystem = m_parent.m_mediator.CurrentItem;
          if (hystem == null)
          {
            return false;
          }
          return hystem.RainOrigin == He7RainOrigin.RaingaugeConstant;
        }
      }

      public override void Initialize()
      {
        base.Initialize();
        // The dirty-state event lets a combo choice be applied as soon as it is made, without
        // waiting for the cell to lose focus.
        DataGrid.CurrentCellDirtyStateChanged += DataGrid_CurrentCellDirtyStateChanged;
      }

      public void UpdateValues()
      {
        RainserieDataset = GetRainserieDataset();

        // The grid is detached before the editable items are reconciled and rebuilt, and
        // reattached only after they were filled for the current item.
        DataGrid.DataSource = null;
        RainAssignmentDataset.ReconcileEditableItems();

        // The series combo column lists every series, deleted ones included, and displays each by
        // Name.
        m_parent.colRainSeriesId.DataSource = RainserieDataset.Items.DataSource;
        m_parent.colRainSeriesId.DisplayMember = "Name";

        var raingaugeDataset = GetRaingaugeDataset();
        var rainserieDataset = GetRainserieDataset();
        var notDeletedRaingauges = raingaugeDataset.Items.WithoutDeletedItems();
        var notDeletedRainseries = rainserieDataset.Items.WithoutDeletedItems();
        // Editable assignments are built for the current item against the not-deleted gauges and
        // series only.
        RainAssignmentDataset.InitializeEditableItemsForParent(m_parent.m_mediator.CurrentItem, notDeletedRaingauges, notDeletedRainseries);
        DataGrid.DataSource = RainAssignmentDataset.EditableItems.DataSource;

        var firstAssignmnent = RainAssignmentDataset.EditableItems.FirstOrDefaultNotDeletedItem();
        if (m_parent.m_mediator.CurrentItem == null)
        {
          return;
        }

        // In raster mode the gauge grid is hidden, so no series alignment is done.
        if (m_parent.m_mediator.CurrentItem.RainOrigin == He7RainOrigin.RainRaster)
        {
          return;
        }

        //All assignments have to point to the same rainserie for He7RainOrigin.RaingaugeConstant 
        if ((firstAssignmnent != null) && (m_parent.m_mediator.CurrentItem.RainOrigin == He7RainOrigin.RaingaugeConstant))
        {
          // Only rows with no series yet are filled from the first not-deleted assignment; rows
          // that already have a series keep it, so constant mode is not fully enforced here.
          var assignmentsToChange = RainAssignmentDataset.EditableItems.WithoutDeletedItems().Where(a => (a.RainserieId == null) && (a != firstAssignmnent));
          foreach (var assingment in assignmentsToChange)
          {
            assingment.RainserieId = firstAssignmnent.RainserieId;
            assingment.RainStart = firstAssignmnent.RainStart;
            assingment.RainEnd = firstAssignmnent.RainEnd;
          }
        }
      }

      /// <summary>
      /// Returns the earliest RainStart and latest RainEnd of the series assigned to the current
      /// item, using the series' own dates rather than the assignment's; for example series from
      /// day 3 to 9 and day 1 to 5 give begin day 1 and end day 9.
      /// </summary>
      public void GetTotalBeginAndEndOfAssignedRainSeries(out DateTime? begin, out DateTime? end)
      {
        // Sentinels: any real date replaces them, and one left untouched becomes null at the end.
        begin = DateTime.MaxValue;
        end = DateTime.MinValue;
        var rainserieDataset = GetRainserieDataset();
        // Deleted series are left out of the lookup, so assignments pointing to them are skipped.
        var rainSeries = rainserieDataset.Items.WithoutDeletedItems().ToDictionary(rainSerie => rainSerie.ID);
        // Reads the saved assignments for the current item's ID, not the editable grid rows.
        var assignments = RainAssignmentDataset.ActualItems.Where(a => a.HystemId == m_parent.m_mediator.CurrentItem.ID);
        foreach (var assignment in assignments)
        {
          IHe7RainSerie rainserie;
          if (assignment.RainserieId == null || !rainSeries.TryGetValue(assignment.RainserieId, out rainserie))
          {
            continue;
          }
          var startDateTime = rainserie.RainStart;
          var endDateTime = rainserie.RainEnd;
          if (startDateTime.HasValue)
          {
            if (startDateTime.Value < begin)
            {
              begin = startDateTime.Value;
            }
          }
          if (endDateTime.HasValue)
          {
            if (endDateTime.Value > end)
            {
              end = endDateTime.Value;
            }
          }
        }

        // No assignment contributed a start date, so the caller keeps its own start.
        if (begin == DateTime.MaxValue)
        {
          begin = null;
        }
        if (end == DateTime.MinValue)
        {
          end = null;
        }
      }

      private void DataGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
        // Column and row are captured before the try block so the catch can put the error on the
        // right row.
        var columnIndex = DataGrid.CurrentCell.ColumnIndex;
        var rowIndex = DataGrid.CurrentCell.RowIndex;
        try
        {
          if (columnIndex == m_parent.colRainSeriesId.Index)
          {
            // EditedFormattedValue is the displayed Name of the chosen series, which is then used
            // as the series id.
            ChangeRainSerieBinding(rowIndex, DataGrid.CurrentCell.EditedFormattedValue as string);
            // Committing right away pushes the choice into the bound item and ends the dirty
            // state.
            DataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
          }
        }
        catch (Exception exception)
        {
          // Failures are shown on the row instead of in a dialog.
          DataGrid.Rows[rowIndex].ErrorText = exception.Message;
        }
      }

      private void ChangeRainSerieBinding(int parentRowIndex, string rainSerieId)
      {
        // Example: with three rows and row 1 changed to series S2 in constant mode, rows 0 and 2
        // are set to S2 and repainted, and row 1 is set to S2.
        if (ChangeAllRainseriesSimultaneously)
        {
          for (int rowIndex = 0; rowIndex < DataGrid.Rows.Count; rowIndex++)
          {
            if (rowIndex == parentRowIndex)
            {
              ForceChangeSingleRainSerieBinding(rowIndex, rainSerieId);
              continue;
            }

            ChangeSingleRainSerieBinding(rowIndex, rainSerieId);
          }
        }
        else
        {
          ForceChangeSingleRainSerieBinding(parentRowIndex, rainSerieId);
        }
      }

      /// <summary>
      /// An empty id is ignored, so clearing a combo never clears other rows, and a row already on
      /// the id keeps its dates.
      /// </summary>
      private void ChangeSingleRainSerieBinding(int rowIndex, string rainSerieId)
      {
        if (string.IsNullOrEmpty(rainSerieId))
        {
          return;
        }
        // A direct cast, so a row without an assignment item throws and the dirty handler shows
        // the message on the edited row.
        var hystemRainAssignment = (IHe7HystemRainAssignment)(DataGrid.Rows[rowIndex].DataBoundItem);
        if (hystemRainAssignment.RainserieId == rainSerieId)
        {
          return;
        }
        hystemRainAssignment.RainserieId = rainSerieId;
        UpdateAssignmentStartAndEnd(rainSerieId, hystemRainAssignment);
        // Other rows are not being edited, so they are repainted to show the new values.
        DataGrid.InvalidateRow(rowIndex);
      }

      private void UpdateAssignmentStartAndEnd(string rainSerieId, IHe7HystemRainAssignment hystemRainAssignment)
      {
        // An id that is not in the cached dataset gives null start and end.
        var rainSerie = RainserieDataset.Items.GetById(rainSerieId);
        hystemRainAssignment.RainStart = rainSerie?.RainStart;
        hystemRainAssignment.RainEnd = rainSerie?.RainEnd;
      }

      /// <summary>
      /// Used for the row being edited, which the grid repaints itself after CommitEdit; otherwise
      /// it sets the same fields as ChangeSingleRainSerieBinding.
      /// </summary>
      private void ForceChangeSingleRainSerieBinding(int rowIndex, string rainSerieId)
      {
        if (string.IsNullOrEmpty(rainSerieId))
        {
          return;
        }
        var hystemRainAssignment = DataGrid.Rows[rowIndex].DataBoundItem as IHe7HystemRainAssignment;
        if (hystemRainAssignment.RainserieId == rainSerieId)
        {
          return;
        }
        hystemRainAssignment.RainserieId = rainSerieId;
        var rainSerie = RainserieDataset.Items.GetById(rainSerieId);
        hystemRainAssignment.RainStart = rainSerie?.RainStart;
        hystemRainAssignment.RainEnd = rainSerie?.RainEnd;
      }
    }

    public override void OnActivated()
    {
      base.OnActivated();
      // Combos are refreshed on each activation because sibling parameter sets may have changed
      // while another control was shown.
      InitializeParameterSetIdsComboboxes();
      // The strategy is created anew each time with the current Structure and then fills
      // cmbGroupToSimulate.
      m_groupFilterStrategySimulation = new He7GroupFilterStrategy(Structure) { Combobox = cmbGroupToSimulate};
      m_groupFilterStrategySimulation.Initialize();
      // Filled after the strategy so the group name is shown in a populated combobox.
      cmbGroupToSimulate.Text = m_mediator.CurrentItem?.GroupName;
    }

    private void InitializeParameterSetIdsComboboxes()
    {
      UpdateRainSerieAssignments();
      UpdateRainRasterList();
      gbParameters.Enabled = m_mediator.CurrentItem != null;
      // Evaporation choices come from the sibling set named "Evaporation".
      InitializeParameterSetIdsDropDown(cmbEvaporation, "Evaporation");
    }

    private void UpdateRainSerieAssignments()
    {
      m_assignmentTableRaingauge.UpdateValues();
    }

    private void UpdateRainRasterList()
    {
      m_assignmentTableRainRaster.UpdateValues();
    }

    private void btnSimulation_Click(object sender, EventArgs e)
    {
      try
      {
        // A new, modified or deleted row blocks the start, so only saved parameters are simulated.
        if (m_mediator.CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
        {
          throw new FogValidationException(Resources.SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET);
        }

        // The stored group name is turned back into a filter against the current structure.
        var groupFilter = He7GroupFilterProvider.GetGroupFilterFromStandarizedGroupName(Structure, m_mediator.CurrentItem.GroupName);
        var simulationParameters = new He7SimulationParameters()
        {
          MainParameterSetId = m_mediator.CurrentItem.Name,
          SimulationType = He7SimulationType.Hystem,
          GroupFilter = groupFilter
        };

        ((IHe7ParameterSets)ParameterSet.Parent).StartSimulation(simulationParameters);
      }
      catch (FogValidationException ex)
      {
        CommonUtils.ShowWarningMessage(this, ex.Message);
      }
      catch (FogSimulationException ex)
      {
        CommonUtils.ShowWarningMessage(this, ex.Message);
      }
      catch (UserCanceledException ex)
      {
        CommonUtils.ShowInfoMessage(this, ex.Message);
      }
      catch (OperationAbortedException ex)
      {
        CommonUtils.ShowInfoMessage(this, ex.Message);
      }
      catch (FogExportImportException ex)
      {
        CommonUtils.ShowErrorMessage(this, ex.Message);
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    private void SetRainOriginControlsVisibility()
    {
      // Raster mode shows only the raster grid and its map button; the gauge modes show only the
      // gauge grid.
      var rowRainRaster = m_mediator.CurrentItem.RainOrigin == He7RainOrigin.RainRaster;
      dgvRain.Visible = !rowRainRaster;
      dgvRainRaster.Visible = rowRainRaster;
      btnShowRainRaster.Visible = rowRainRaster;

      if (rowRainRaster)
      {
        var rainRaster = m_assignmentTableRainRaster.RainRaster;
        var hystem = m_mediator.CurrentItem;
         // Enabled only for a set raster and a period where start is before end and lies within
         // Begin and End; a null date makes a comparison false, so the button stays disabled.
         btnShowRainRaster.Enabled = ((rainRaster != null) && (hystem.SimulationStart < hystem.SimulationEnd) && (hystem.SimulationStart >= rainRaster.Begin) && (hystem.SimulationEnd <= rainRaster.End));
      }
    }

    private void btnShowRainRaster_Click(object sender, EventArgs e)
    {
      try
      {
        // The wait cursor is restored when the using block ends, even on failure.
        using (new WaitCursorHelper().Start())
        {
          // Builds a temporary map layer from the selected raster and the current item.
          var rainRasterLayerCreator = new TemporaryRainRasterLayerCreator(Extension, m_assignmentTableRainRaster.RainRaster, m_mediator.CurrentItem);
          rainRasterLayerCreator.CreateLayer();
          // After adding the layer, the ArcMap document's table of contents and active view are
          // refreshed so it appears.
          var mxDocument = (ESRI.ArcGIS.ArcMapUI.IMxDocument)Extension.Application.Document;
          mxDocument.UpdateContents();
          mxDocument.ActiveView.Refresh();
        }
      }
      catch (DirectoryNotFoundException ex)
      {
        CommonUtils.ShowErrorMessage(this, ex.Message);
      }
      catch (InvalidDataException ex)
      {
        CommonUtils.ShowErrorMessage(this, ex.Message);
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    private void btn_TakeFromRain_Click(object sender, EventArgs e)
    {
      try
      {
        DateTime? begin = null, end = null;
        // Gauge modes take the range of the assigned series; raster mode takes the raster's own
        // Begin and End.
        if (m_mediator.CurrentItem.RainOrigin != He7RainOrigin.RainRaster)
        {
          m_assignmentTableRaingauge.GetTotalBeginAndEndOfAssignedRainSeries(out begin, out end);
        }
        else
        {
          // Without a raster there is no range to copy, so the user is warned and nothing changes.
          if (m_assignmentTableRainRaster.RainRaster == null)
          {
            CommonUtils.ShowWarningMessage(this, Resources.NO_RAIN_GRID_ASSIGNED);
            return;
          }
          begin = m_assignmentTableRainRaster.RainRaster.Begin;
          end = m_assignmentTableRainRaster.RainRaster.End;
        }

        // A null bound leaves that side of the existing simulation period unchanged.
        if (begin.HasValue)
        {
          m_mediator.CurrentItem.SimulationStart = begin.Value;
        }
        if (end.HasValue)
        {
          m_mediator.CurrentItem.SimulationEnd = end.Value;
        }
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    /// <summary>
    /// Fills the one-row raster grid by hand from the current item and writes the raster choice
    /// back into it.
    /// </summary>
    private class RainRasterTableStrategy : DataGridViewStrategy
    {
      private readonly He7HystemParametersControl m_parent;

      public RainRasterTableStrategy(He7HystemParametersControl parent)
      {
        m_parent = parent;
      }

      public IFogParameterSet ParameterSet { get; set; }

      private IFogUniqueIdRowProviderDataset<IHe7RainRaster> RainRasterDataset { get; set; }
      /// <summary>
      /// Row 0's cells, cached by Initialize; UpdateValues writes into them, so Initialize must run
      /// first.
      /// </summary>
      private DataGridViewCellCollection Cells { get; set; }
      private IHe7Hystem Hystem => m_parent.m_mediator.CurrentItem;
      /// <summary>
      /// Looks the raster up by the item's id on each access, giving null when no id is set.
      /// </summary>
      public IHe7RainRaster RainRaster => Hystem.RainRasterId != null ? RainRasterDataset.Items.GetById(Hystem.RainRasterId) : null;

      private IFogUniqueIdRowProviderDataset<IHe7RainRaster> GetRainRasterDataset()
      {
        return ((IFogIndependentParameterSet<IHe7RainRaster>)ParameterSet.Parent["RainRaster"]).Dataset;
      }

      public override void Initialize()
      {
        base.Initialize();
        // The grid is not data bound, so its single row is added here once.
        DataGrid.Rows.Add();
        Cells = DataGrid.Rows[0].Cells;
        DataGrid.CurrentCellDirtyStateChanged += DataGrid_CurrentCellDirtyStateChanged;
      }

      public void UpdateValues()
      {
        RainRasterDataset = GetRainRasterDataset();

        DataGrid.DataSource = null;
        // The combo column lists all rasters by Name.
        m_parent.colRainRasterId.DataSource = RainRasterDataset.Items.DataSource;
        m_parent.colRainRasterId.DisplayMember = "Name";

        SetCurrentItem();
      }

      private void DataGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
        var columnIndex = DataGrid.CurrentCell.ColumnIndex;
        var rowIndex = DataGrid.CurrentCell.RowIndex;
        try
        {
          if (columnIndex == m_parent.colRainRasterId.Index)
          {
            // The displayed raster Name is stored as the item's RainRasterId.
            Hystem.RainRasterId = DataGrid.CurrentCell.EditedFormattedValue as string;
            SetBeginEnd();
            // Choosing a raster replaces the simulation period with the raster's full range.
            Hystem.SimulationStart = RainRaster.Begin;
            Hystem.SimulationEnd = RainRaster.End;
          }
        }
        catch (Exception exception)
        {
          // Any exception, including one from an id that finds no raster, is shown as the row's
          // ErrorText instead of propagating.
          DataGrid.Rows[rowIndex].ErrorText = exception.Message;
        }
      }

      private void SetCurrentItem()
      {
        // With no item or no raster id the id, start and end cells are cleared.
        if ((Hystem == null) || (Hystem.RainRasterId == null))
        {
          Cells[m_parent.colRainRasterId.Index].Value = null;
          Cells[m_parent.colRainRasterStart.Index].Value = null;
          Cells[m_parent.colRainRasterEnd.Index].Value = null;
          return;
        }
        Cells[m_parent.colRainRasterId.Index].Value = Hystem.RainRasterId;
        SetBeginEnd();
      }

      private void SetBeginEnd()
      {
        // An id that matches no raster leaves the start and end cells as they were.
        if (RainRaster == null)
        {
          return;
        }
        Cells[m_parent.colRainRasterStart.Index].Value = RainRaster.Begin;
        Cells[m_parent.colRainRasterEnd.Index].Value = RainRaster.End;
      }
    }

    public FogHelpCodes HelpCode => FogHelpCodes.ParameterHystem;
    public IFogStructure Structure { get; set; }

    /// <summary>
    /// Forces the .idbr extension when the box loses focus, for example "run.db" or "run" becomes
    /// "run.idbr"; an empty path is left alone, and the case-sensitive comparison turns ".IDBR"
    /// into ".idbr".
    /// </summary>
    private void txtResultsFile_Leave(object sender, System.EventArgs e)
    {
      var path = txtResultsFile.FilePath;
      if (!string.IsNullOrEmpty(path) && Path.GetExtension(path) != ".idbr")
      {
        txtResultsFile.FilePath = Path.ChangeExtension(path, ".idbr");
      }
    }
  }
}
