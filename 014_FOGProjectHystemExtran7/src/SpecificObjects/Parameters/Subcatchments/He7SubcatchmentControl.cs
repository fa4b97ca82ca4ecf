/*
 * Edits a list of settlement-type items in a WinForms parameter page. The list box and its add,
 * delete, rename and copy buttons are driven by a DatasetItemListMediator. The item's fields are
 * copied to and from the current item by a FogDataItemControlMediator, and the pollutant grid is
 * filled by a PollutantGridStrategy. OnLoad hands the dataset, pollutant dataset and lookups to
 * the mediator and grid strategy before initializing them. The nested mediator then refreshes
 * enabled states and the grid whenever the selection or an item property changes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
  internal class He7SubcatchmentControl : FogParameterControl, IFogParameterControlHelpCode
  {
    #region Fields

    /// <summary>
    /// Holds the selection state; its CurrentItem is null when nothing is selected, and every
    /// enabled-state method below checks that.
    /// </summary>
    private readonly He7SubcatchmentControlMediator m_mediator;
    /// <summary>
    /// Shows the pollutants of the current item; its CurrentItem is pushed in by
    /// UpdateSubcatchmentPollutants.
    /// </summary>
    private readonly PollutantGridStrategy m_gridStrategy;

    private IContainer components;
    private ListBox lbxSubcatchments;
    private ImageList imageList;
    private ToolTip toolTip;
    private Panel pnlListToolbar;
    private Button btnRename;
    private Button btnDelete;
    private Button btnAdd;
    private TabControl tbcParameters;
    private TabPage tbpSubcatchmentParameters;
    private TabPage tbpSubcatchmentPollutantParameters;
    private FogIdEnumerationComboBox cmbDryWeatherFlowPattern;
    private FOGTextControl txtID;
    private FogNumericControl numPopulationDensity;
    private FogNumericControl numWaterConsumption;
    private FogNumericControl numAverageHourlyUsage;
    private FogNumericControl numInfiltrationWater;
    private DataGridView dgvPollutants;
    private DataGridViewTextBoxColumn colPollutantName;
    private DataGridViewTextBoxColumn colConcentration;
    private DataGridViewComboBoxColumn colTimePattern;
    private DataGridViewTextBoxColumn colComment;
    private RadioButton rbFlowPattern;
    private RadioButton rbAverageHourlyUsage;
    private Button btnCopy;
    private TextBox txtComment;

    #endregion

    #region Constructors

    public He7SubcatchmentControl()
    {
      InitializeComponent();

      // Each column is bound to a getter on the grid row item; the time-pattern column offers ids
      // of the "FlowPatterns" element, whose lookup source is supplied in OnLoad.
      m_gridStrategy = new PollutantGridStrategy { DataGrid = dgvPollutants };
      m_gridStrategy.BindToColumn(colPollutantName, listItem => listItem.PollutantName,
                                  new FogSpecialObjectTableStringColumn());
      m_gridStrategy.BindToColumn(colComment, listItem => listItem.Comment, new FogSpecialObjectTableStringColumn());
      m_gridStrategy.BindToColumn(colConcentration, listItem => listItem.Concentration,
                                  new FogSpecialObjectTableDoubleColumn());
      m_gridStrategy.BindToColumn(colTimePattern, listItem => listItem.TimePatternId,
                                  new FogSpecialObjectTableStringColumn
                                  {
                                    Lookup = new FogTableColumnLookupFromParameterIds { ElementName = "FlowPatterns" }
                                  });

      // The name strategy prompts for a name with the resource text when an item is added.
      m_mediator = new He7SubcatchmentControlMediator(this)
      {
        ListMediator = new DatasetItemListMediator<IHe7SettlementType>
        {
          AddButton = btnAdd,
          DeleteButton = btnDelete,
          RenameButton = btnRename,
          CopyButton = btnCopy,
          ItemsList = lbxSubcatchments,
          NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7SettlementType>
          {
            NewNameDialogText = Resources.SUBCATCHMENT_NEW_ITEM_NAME
          }
        }
      };

      // In each binding below, the first delegate copies the item's value into the control and the
      // second writes the control's value back to the item.
      var itemMediator = new FogDataItemControlMediator<IHe7SettlementType>();
      m_mediator.ItemControlsMediator = itemMediator;

      itemMediator.BindTextBoxToProperty(txtID, (textbox, item) => textbox.Text = item.Name,
                                         (textbox, item) => item.Name = textbox.Text);

      itemMediator.BindTextBoxToProperty(txtComment, (textbox, item) => textbox.Text = item.Remark,
                                         (textbox, item) => item.Remark = textbox.Text);

      // The cast to double? lets an empty numeric control store null on the item instead of a
      // number.
      itemMediator.BindNumericControlToProperty(numAverageHourlyUsage,
                                                (numericControl, item) =>
                                                numericControl.Value = item.AverageHoursPerDayUse,
                                                (numericControl, item) =>
                                                item.AverageHoursPerDayUse = (double?) numericControl.Value);

      itemMediator.BindNumericControlToProperty(numInfiltrationWater,
                                                (numericControl, item) =>
                                                numericControl.Value = item.InfiltrationWater,
                                                (numericControl, item) =>
                                                item.InfiltrationWater = (double?) numericControl.Value);

      itemMediator.BindNumericControlToProperty(numPopulationDensity,
                                                (numericControl, item) =>
                                                numericControl.Value = item.PopulationDensity,
                                                (numericControl, item) =>
                                                item.PopulationDensity = (double?) numericControl.Value);

      itemMediator.BindNumericControlToProperty(numWaterConsumption,
                                                (numericControl, item) =>
                                                numericControl.Value = item.WaterConsumption,
                                                (numericControl, item) =>
                                                item.WaterConsumption = (double?) numericControl.Value);

      // The `as string` cast yields null when no pattern is selected, and a null id is what
      // UpateTimepatternEnabledState treats as "no flow pattern".
      itemMediator.BindKeyValueComboboxToProperty(cmbDryWeatherFlowPattern,
                                                  (control, item) =>
                                                  control.SelectItemByValue(item.DryWeatherFlowPatternId),
                                                  (control, item) =>
                                                  item.DryWeatherFlowPatternId = control.GetSelectedValue() as string);
    }

    /// <summary>
    /// Throws an InvalidCastException if ParameterSet is not an IHe7SubcatchmentParameterSet.
    /// </summary>
    private IFogUniqueIdRowProviderDataset<IHe7SettlementType> Dataset =>
      ((IHe7SubcatchmentParameterSet) ParameterSet).Dataset;

    #endregion

    #region Methods

    /// <summary>
    /// The default id is passed to the mediator again here, so a later default selection uses the
    /// current DefaultItemId.
    /// </summary>
    protected override void SelectDefaultItem()
    {
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    protected override void OnLoad(EventArgs e)
    {
      try
      {
        // The flow-pattern list is filled before the mediator is initialized, so the combo already
        // has ids when the first item's values are written into it.
        base.OnLoad(e);
        AjustFlowPatternDropDown();

        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.PollutantDataset = ((IHe7SubcatchmentParameterSet) ParameterSet).PollutantDataset as He7SettlementTypePollutantDataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;

        m_gridStrategy.ParameterSet = ParameterSet;
        m_gridStrategy.LookupInitializer = new FogTableColumnLookupParameterSetsInitializer
        {
          ParameterSets = ParameterSet.Parent
        };
        // The grid strategy is initialized both before and after the mediator's initialization.
        m_gridStrategy.Initialize();
        m_mediator.Initialize();
        m_gridStrategy.Initialize();
      }
      catch (Exception ex)
      {
        // The finally block still applies enabled states after an error, so controls are not left
        // enabled with no item loaded.
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
      finally
      {
        SetControlsEnabled();
        UpateTimepatternEnabledState();
      }
    }

    /// <summary>
    /// Called from the nested mediator whenever the selected item changes, so the grid always shows
    /// that item's pollutants.
    /// </summary>
    private void UpdateSubcatchmentPollutants()
    {
      m_gridStrategy.CurrentItem = m_mediator.CurrentItem;
      m_gridStrategy.UpdateValues();
    }

    /// <summary>
    /// Reloads the pattern ids from the parent parameter sets on load and on each activation, so
    /// patterns added since are offered.
    /// </summary>
    private void AjustFlowPatternDropDown()
    {
      if (ParameterSet == null)
      {
        return;
      }

      // The selection is read before Ids is replaced and restored afterwards, because replacing
      // the list can lose it.
      var selectedValue = cmbDryWeatherFlowPattern.GetSelectedValue() as string;
      var flowPatternIds = ParameterSet.Parent.GetElementIds("FlowPatterns");
      cmbDryWeatherFlowPattern.Ids = flowPatternIds;
      cmbDryWeatherFlowPattern.Sorted = true;
      cmbDryWeatherFlowPattern.SelectItemByValue(selectedValue);
    }

    private IHe7SettlementType CurrentSettlementType => m_mediator.CurrentItem;

    /// <summary>
    /// Turns every item field off when no item is selected. UpateTimepatternEnabledState may
    /// afterwards re-enable only one of the combo and the hourly-usage field.
    /// </summary>
    private void SetControlsEnabled()
    {
      try
      {
        numAverageHourlyUsage.Enabled =
        numInfiltrationWater.Enabled =
        numPopulationDensity.Enabled =
        numWaterConsumption.Enabled =
        cmbDryWeatherFlowPattern.Enabled = CurrentSettlementType != null;
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    public override void OnActivated()
    {
      base.OnActivated();
      AjustFlowPatternDropDown();
      m_gridStrategy.OnReActivated();
      UpateTimepatternEnabledState();
    }

    /// <summary>
    /// Both radio handlers route into SetTimepatternEnabled. Switching between the two radio
    /// buttons raises both handlers, and both pass the same value.
    /// </summary>
    private void rbAverageHourlyUsage_CheckedChanged(object sender, EventArgs e)
    {
      SetTimepatternEnabled(!rbAverageHourlyUsage.Checked);
    }

    private void rbFlowPattern_CheckedChanged(object sender, EventArgs e)
    {
      SetTimepatternEnabled(rbFlowPattern.Checked);
    }

    /// <summary>
    /// Choosing hourly usage clears the pattern id in both the combo and the item. Without this,
    /// the non-null id would keep the pattern mode on in UpateTimepatternEnabledState.
    /// </summary>
    private void SetTimepatternEnabled(bool enabled)
    {
      if (!enabled && m_mediator.CurrentItem != null && m_mediator.CurrentItem.DryWeatherFlowPatternId != null)
      {
        cmbDryWeatherFlowPattern.SelectedValue = null;
        m_mediator.CurrentItem.DryWeatherFlowPatternId = null;
      }

      UpateTimepatternEnabledState();
    }

    /// <summary>
    /// Pattern mode is on if the item has a pattern id or the flow radio is checked. For example,
    /// an item with id "P1" loaded while hourly usage is checked enables the combo, disables hourly
    /// usage and checks the flow radio. That check raises the CheckedChanged handlers again.
    /// </summary>
    private void UpateTimepatternEnabledState()
    {
      if (m_mediator.CurrentItem == null)
      {
        return;
      }
      var timePatternEnabled = m_mediator.CurrentItem.DryWeatherFlowPatternId != null || rbFlowPattern.Checked;
      cmbDryWeatherFlowPattern.Enabled = timePatternEnabled;
      numAverageHourlyUsage.Enabled = !timePatternEnabled;
      rbFlowPattern.Checked = timePatternEnabled;
    }

    #endregion

    /// <summary>
    /// No specific help topic is assigned to this page.
    /// </summary>
    public FogHelpCodes HelpCode => FogHelpCodes.Unknown;

    #region Component Designer generated code

    /// <summary>
    /// Disposes the designer's component container, which owns the image list, tool tip and numeric
    /// and text controls created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout from resources. The hourly-usage radio starts checked, the list is sorted
    /// with multi-select, and the pattern combo can show a null entry.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      Label lblName;
      var resources = new ComponentResourceManager(typeof(He7SubcatchmentControl));
      Label lblPopulationDensity;
      Label lblWaterConsumption;
      Label lblPopulationDensityUnit;
      Label lblWaterConsumptionUnit;
      Label lblInfiltrationWaterUnit;
      Label lblInfiltrationWater;
      Label lblAverageHourlyUsageUnit;
      Label lblComment;
      var alternatingRowsCellStyle = new DataGridViewCellStyle();
      var columnHeadersCellStyle = new DataGridViewCellStyle();
      var rowsCellStyle = new DataGridViewCellStyle();
      lbxSubcatchments = new ListBox();
      imageList = new ImageList(components);
      toolTip = new ToolTip(components);
      btnRename = new Button();
      btnDelete = new Button();
      btnAdd = new Button();
      btnCopy = new Button();
      pnlListToolbar = new Panel();
      tbcParameters = new TabControl();
      tbpSubcatchmentParameters = new TabPage();
      rbFlowPattern = new RadioButton();
      rbAverageHourlyUsage = new RadioButton();
      cmbDryWeatherFlowPattern = new FogIdEnumerationComboBox();
      numPopulationDensity = new FogNumericControl(components);
      numWaterConsumption = new FogNumericControl(components);
      numAverageHourlyUsage = new FogNumericControl(components);
      numInfiltrationWater = new FogNumericControl(components);
      tbpSubcatchmentPollutantParameters = new TabPage();
      dgvPollutants = new DataGridView();
      colPollutantName = new DataGridViewTextBoxColumn();
      colConcentration = new DataGridViewTextBoxColumn();
      colTimePattern = new DataGridViewComboBoxColumn();
      colComment = new DataGridViewTextBoxColumn();
      txtID = new FOGTextControl(components);
      txtComment = new TextBox();
      lblName = new Label();
      lblPopulationDensity = new Label();
      lblWaterConsumption = new Label();
      lblPopulationDensityUnit = new Label();
      lblWaterConsumptionUnit = new Label();
      lblInfiltrationWaterUnit = new Label();
      lblInfiltrationWater = new Label();
      lblAverageHourlyUsageUnit = new Label();
      lblComment = new Label();
      pnlListToolbar.SuspendLayout();
      tbcParameters.SuspendLayout();
      tbpSubcatchmentParameters.SuspendLayout();
      tbpSubcatchmentPollutantParameters.SuspendLayout();
      ((ISupportInitialize) dgvPollutants).BeginInit();
      SuspendLayout();
      // 
      // lblName
      // 
      resources.ApplyResources(lblName, "lblName");
      lblName.Name = "lblName";
      // 
      // lblPopulationDensity
      // 
      resources.ApplyResources(lblPopulationDensity, "lblPopulationDensity");
      lblPopulationDensity.Name = "lblPopulationDensity";
      // 
      // lblWaterConsumption
      // 
      resources.ApplyResources(lblWaterConsumption, "lblWaterConsumption");
      lblWaterConsumption.Name = "lblWaterConsumption";
      // 
      // lblPopulationDensityUnit
      // 
      resources.ApplyResources(lblPopulationDensityUnit, "lblPopulationDensityUnit");
      lblPopulationDensityUnit.Name = "lblPopulationDensityUnit";
      // 
      // lblWaterConsumptionUnit
      // 
      resources.ApplyResources(lblWaterConsumptionUnit, "lblWaterConsumptionUnit");
      lblWaterConsumptionUnit.Name = "lblWaterConsumptionUnit";
      // 
      // lblInfiltrationWaterUnit
      // 
      resources.ApplyResources(lblInfiltrationWaterUnit, "lblInfiltrationWaterUnit");
      lblInfiltrationWaterUnit.Name = "lblInfiltrationWaterUnit";
      // 
      // lblInfiltrationWater
      // 
      resources.ApplyResources(lblInfiltrationWater, "lblInfiltrationWater");
      lblInfiltrationWater.Name = "lblInfiltrationWater";
      // 
      // lblAverageHourlyUsageUnit
      // 
      resources.ApplyResources(lblAverageHourlyUsageUnit, "lblAverageHourlyUsageUnit");
      lblAverageHourlyUsageUnit.Name = "lblAverageHourlyUsageUnit";
      // 
      // lblComment
      // 
      resources.ApplyResources(lblComment, "lblComment");
      lblComment.Name = "lblComment";
      // 
      // lbxSubcatchments
      // 
      resources.ApplyResources(lbxSubcatchments, "lbxSubcatchments");
      lbxSubcatchments.FormattingEnabled = true;
      lbxSubcatchments.Name = "lbxSubcatchments";
      lbxSubcatchments.SelectionMode = SelectionMode.MultiExtended;
      lbxSubcatchments.Sorted = true;
      // 
      // imageList
      // 
      imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
      imageList.TransparentColor = Color.FromArgb(212, 208, 200);
      imageList.Images.SetKeyName(0, "add.bmp");
      imageList.Images.SetKeyName(1, "delete.bmp");
      imageList.Images.SetKeyName(2, "movedown.bmp");
      imageList.Images.SetKeyName(3, "moveup.bmp");
      imageList.Images.SetKeyName(4, "select.bmp");
      imageList.Images.SetKeyName(5, "unselect.bmp");
      imageList.Images.SetKeyName(6, "Rename.bmp");
      imageList.Images.SetKeyName(7, "FindOnMap.bmp");
      imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
      imageList.Images.SetKeyName(9, "copy.png");
      // 
      // btnRename
      // 
      resources.ApplyResources(btnRename, "btnRename");
      btnRename.ImageList = imageList;
      btnRename.Name = "btnRename";
      toolTip.SetToolTip(btnRename, resources.GetString("btnRename.ToolTip"));
      btnRename.UseVisualStyleBackColor = true;
      // 
      // btnDelete
      // 
      resources.ApplyResources(btnDelete, "btnDelete");
      btnDelete.ImageList = imageList;
      btnDelete.Name = "btnDelete";
      toolTip.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
      btnDelete.UseVisualStyleBackColor = true;
      // 
      // btnAdd
      // 
      resources.ApplyResources(btnAdd, "btnAdd");
      btnAdd.ImageList = imageList;
      btnAdd.Name = "btnAdd";
      toolTip.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
      btnAdd.UseVisualStyleBackColor = true;
      // 
      // btnCopy
      // 
      resources.ApplyResources(btnCopy, "btnCopy");
      btnCopy.ImageList = imageList;
      btnCopy.Name = "btnCopy";
      toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
      btnCopy.UseVisualStyleBackColor = true;
      // 
      // pnlListToolbar
      // 
      resources.ApplyResources(pnlListToolbar, "pnlListToolbar");
      pnlListToolbar.Controls.Add(btnCopy);
      pnlListToolbar.Controls.Add(btnRename);
      pnlListToolbar.Controls.Add(btnDelete);
      pnlListToolbar.Controls.Add(btnAdd);
      pnlListToolbar.Name = "pnlListToolbar";
      // 
      // tbcParameters
      // 
      resources.ApplyResources(tbcParameters, "tbcParameters");
      tbcParameters.Controls.Add(tbpSubcatchmentParameters);
      tbcParameters.Controls.Add(tbpSubcatchmentPollutantParameters);
      tbcParameters.Name = "tbcParameters";
      tbcParameters.SelectedIndex = 0;
      // 
      // tbpSubcatchmentParameters
      // 
      tbpSubcatchmentParameters.Controls.Add(rbFlowPattern);
      tbpSubcatchmentParameters.Controls.Add(rbAverageHourlyUsage);
      tbpSubcatchmentParameters.Controls.Add(cmbDryWeatherFlowPattern);
      tbpSubcatchmentParameters.Controls.Add(numPopulationDensity);
      tbpSubcatchmentParameters.Controls.Add(numWaterConsumption);
      tbpSubcatchmentParameters.Controls.Add(numAverageHourlyUsage);
      tbpSubcatchmentParameters.Controls.Add(numInfiltrationWater);
      tbpSubcatchmentParameters.Controls.Add(lblPopulationDensity);
      tbpSubcatchmentParameters.Controls.Add(lblWaterConsumption);
      tbpSubcatchmentParameters.Controls.Add(lblPopulationDensityUnit);
      tbpSubcatchmentParameters.Controls.Add(lblWaterConsumptionUnit);
      tbpSubcatchmentParameters.Controls.Add(lblInfiltrationWaterUnit);
      tbpSubcatchmentParameters.Controls.Add(lblInfiltrationWater);
      tbpSubcatchmentParameters.Controls.Add(lblAverageHourlyUsageUnit);
      resources.ApplyResources(tbpSubcatchmentParameters, "tbpSubcatchmentParameters");
      tbpSubcatchmentParameters.Name = "tbpSubcatchmentParameters";
      tbpSubcatchmentParameters.UseVisualStyleBackColor = true;
      // 
      // rbFlowPattern
      // 
      resources.ApplyResources(rbFlowPattern, "rbFlowPattern");
      rbFlowPattern.Name = "rbFlowPattern";
      rbFlowPattern.UseVisualStyleBackColor = true;
      rbFlowPattern.CheckedChanged += rbFlowPattern_CheckedChanged;
      // 
      // rbAverageHourlyUsage
      // 
      resources.ApplyResources(rbAverageHourlyUsage, "rbAverageHourlyUsage");
      rbAverageHourlyUsage.Checked = true;
      rbAverageHourlyUsage.Name = "rbAverageHourlyUsage";
      rbAverageHourlyUsage.TabStop = true;
      rbAverageHourlyUsage.UseVisualStyleBackColor = true;
      rbAverageHourlyUsage.CheckedChanged += rbAverageHourlyUsage_CheckedChanged;
      // 
      // cmbDryWeatherFlowPattern
      // 
      cmbDryWeatherFlowPattern.CanNullValue = true;
      cmbDryWeatherFlowPattern.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbDryWeatherFlowPattern.FormattingEnabled = true;
      cmbDryWeatherFlowPattern.Ids = null;
      resources.ApplyResources(cmbDryWeatherFlowPattern, "cmbDryWeatherFlowPattern");
      cmbDryWeatherFlowPattern.Name = "cmbDryWeatherFlowPattern";
      cmbDryWeatherFlowPattern.NullValue = "<null>";
      // 
      // numPopulationDensity
      // 
      resources.ApplyResources(numPopulationDensity, "numPopulationDensity");
      numPopulationDensity.Max = 1000000D;
      numPopulationDensity.Min = -1000000D;
      numPopulationDensity.Name = "numPopulationDensity";
      numPopulationDensity.Precision = -1;
      numPopulationDensity.Value = null;
      // 
      // numWaterConsumption
      // 
      resources.ApplyResources(numWaterConsumption, "numWaterConsumption");
      numWaterConsumption.Max = 1000000D;
      numWaterConsumption.Min = -1000000D;
      numWaterConsumption.Name = "numWaterConsumption";
      numWaterConsumption.Precision = 2;
      numWaterConsumption.Value = null;
      // 
      // numAverageHourlyUsage
      // 
      resources.ApplyResources(numAverageHourlyUsage, "numAverageHourlyUsage");
      numAverageHourlyUsage.Max = 1000000D;
      numAverageHourlyUsage.Min = -1000000D;
      numAverageHourlyUsage.Name = "numAverageHourlyUsage";
      numAverageHourlyUsage.Precision = -1;
      numAverageHourlyUsage.Value = null;
      // 
      // numInfiltrationWater
      // 
      resources.ApplyResources(numInfiltrationWater, "numInfiltrationWater");
      numInfiltrationWater.Max = 1000000D;
      numInfiltrationWater.Min = -1000000D;
      numInfiltrationWater.Name = "numInfiltrationWater";
      numInfiltrationWater.Precision = -1;
      numInfiltrationWater.Value = null;
      // 
      // tbpSubcatchmentPollutantParameters
      // 
      tbpSubcatchmentPollutantParameters.Controls.Add(dgvPollutants);
      resources.ApplyResources(tbpSubcatchmentPollutantParameters, "tbpSubcatchmentPollutantParameters");
      tbpSubcatchmentPollutantParameters.Name = "tbpSubcatchmentPollutantParameters";
      tbpSubcatchmentPollutantParameters.UseVisualStyleBackColor = true;
      // 
      // dgvPollutants
      // 
      dgvPollutants.AllowUserToAddRows = false;
      dgvPollutants.AllowUserToDeleteRows = false;
      dgvPollutants.AllowUserToOrderColumns = true;
      dgvPollutants.AllowUserToResizeRows = false;
      alternatingRowsCellStyle.BackColor = Color.AliceBlue;
      dgvPollutants.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
      columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      columnHeadersCellStyle.BackColor = SystemColors.Control;
      columnHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
      columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
      columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
      columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
      dgvPollutants.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
      dgvPollutants.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvPollutants.Columns.AddRange(new DataGridViewColumn[]
      {
        colPollutantName,
        colConcentration,
        colTimePattern,
        colComment
      });
      resources.ApplyResources(dgvPollutants, "dgvPollutants");
      dgvPollutants.Name = "dgvPollutants";
      dgvPollutants.RowHeadersVisible = false;
      rowsCellStyle.BackColor = Color.OldLace;
      dgvPollutants.RowsDefaultCellStyle = rowsCellStyle;
      // 
      // colPollutantName
      // 
      colPollutantName.FillWeight = 50F;
      colPollutantName.Frozen = true;
      resources.ApplyResources(colPollutantName, "colPollutantName");
      colPollutantName.Name = "colPollutantName";
      colPollutantName.ReadOnly = true;
      // 
      // colConcentration
      // 
      colConcentration.FillWeight = 80F;
      resources.ApplyResources(colConcentration, "colConcentration");
      colConcentration.Name = "colConcentration";
      // 
      // colTimePattern
      // 
      resources.ApplyResources(colTimePattern, "colTimePattern");
      colTimePattern.Name = "colTimePattern";
      // 
      // colComment
      // 
      resources.ApplyResources(colComment, "colComment");
      colComment.Name = "colComment";
      // 
      // txtID
      // 
      resources.ApplyResources(txtID, "txtID");
      txtID.Editable = false;
      txtID.Name = "txtID";
      txtID.ReadOnly = true;
      txtID.Value = "";
      // 
      // txtComment
      // 
      txtComment.AcceptsReturn = true;
      resources.ApplyResources(txtComment, "txtComment");
      txtComment.Name = "txtComment";
      // 
      // He7SubcatchmentControl
      // 
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(lblComment);
      Controls.Add(txtComment);
      Controls.Add(tbcParameters);
      Controls.Add(pnlListToolbar);
      Controls.Add(lbxSubcatchments);
      Controls.Add(txtID);
      Controls.Add(lblName);
      Name = "He7SubcatchmentControl";
      resources.ApplyResources(this, "$this");
      pnlListToolbar.ResumeLayout(false);
      tbcParameters.ResumeLayout(false);
      tbpSubcatchmentParameters.ResumeLayout(false);
      tbpSubcatchmentParameters.PerformLayout();
      tbpSubcatchmentPollutantParameters.ResumeLayout(false);
      ((ISupportInitialize) dgvPollutants).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #region Nested type: He7SubcatchmentControlMediator

    /// <summary>
    /// Extends the list-to-control mediator with callbacks into the owning control, reaching its
    /// private members as a nested class.
    /// </summary>
    private class He7SubcatchmentControlMediator : FogParametersListToControlMediator<IHe7SettlementType>
    {
      private readonly He7SubcatchmentControl m_parent;

      public He7SubcatchmentControlMediator(He7SubcatchmentControl parent)
      {
        m_parent = parent;
      }

      public He7SettlementTypePollutantDataset PollutantDataset { get; set; }

      /// <summary>
      /// Runs after the base handling on each selection change. It refreshes enabled fields, the
      /// pollutant grid and the list buttons, and finally the pattern mode, so the mode reflects
      /// the new item.
      /// </summary>
      protected override void OnItemChanged(object sender, EventArgs e)
      {
        base.OnItemChanged(sender, e);
        m_parent.SetControlsEnabled();
        m_parent.UpdateSubcatchmentPollutants();
        ManageDeleteAndRenamePossibility();
        m_parent.UpateTimepatternEnabledState();
      }

      /// <summary>
      /// Re-evaluates enabled states after an edit, for example after a pattern id is set or
      /// cleared.
      /// </summary>
      protected override void OnItemPropertyChanged(object sender, EventArgs e)
      {
        base.OnItemPropertyChanged(sender, e);
        m_parent.SetControlsEnabled();
        m_parent.UpateTimepatternEnabledState();
      }

      /// <summary>
      /// The &amp;= only ever turns buttons off. A button that is enabled with no item selected
      /// becomes disabled, but one already disabled is never re-enabled here.
      /// </summary>
      private void ManageDeleteAndRenamePossibility()
      {
        var itemSelected = m_parent.m_mediator.CurrentItem != null;
        ListMediator.DeleteButton.Enabled &= itemSelected;
        ListMediator.RenameButton.Enabled &= itemSelected;
      }
    }

    #endregion
  }
}
