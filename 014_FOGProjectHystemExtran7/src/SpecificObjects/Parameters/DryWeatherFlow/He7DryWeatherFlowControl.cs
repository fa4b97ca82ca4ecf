/*
 * Edits a list of dry weather flow items in a WinForms control and previews the result as a sample
 * time series. The list mediator owns the item list and its selection. The control mediator copies
 * the selected item's name, comment and four enable flags to and from the bound controls. Four
 * VariationHelper subclasses each tie one grid, checkbox and checksum box to one variation of the
 * current item. OnLoad builds the grid columns and starts both mediators from Dataset. A selection
 * change flows through OnItemChanged into the control mediator, the grids and the chart. Cell
 * edits, checkbox toggles, the start picker and the interval radio buttons all end in
 * UpdateChartData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    partial class He7DryWeatherFlowControl : FogParameterControl, IFogParameterControlHelpCode
    {
        /// <summary>
        /// Task name handed to CrossSectionEditorFormSetting in the constructor to create the chart
        /// settings.
        /// </summary>
        public const string SETTING_TASK_NAME = "fogCS";

        #region Fields

        /// <summary>
        /// Drives the item list box and its add, delete, rename and copy buttons, and exposes the
        /// selected item as CurrentItem.
        /// </summary>
        private readonly DatasetItemListMediator<IHe7DryWeatherFlow> m_listMediator;
        /// <summary>
        /// Copies values between the selected item and the name, comment and checkbox controls;
        /// disposed in Dispose.
        /// </summary>
        private readonly FogDataItemControlMediator<IHe7DryWeatherFlow> m_itemControlsMediator;
        /// <summary>
        /// Kept for the life of the control so the chart's time series can be updated in place
        /// after its first construction.
        /// </summary>
        private readonly He7DryWeatherFlowTimeSerieConstructor m_sampleTimeSerieConstructor;
        private readonly ICrossSectionEditorFormSetting m_settings;
        /// <summary>
        /// Holds exactly one helper of each subclass; UpdateChartData looks them up by type with
        /// First.
        /// </summary>
        private readonly ReadOnlyCollection<VariationHelper> m_variationControlStartegies;

        #endregion

        /// <summary>
        /// The helpers must be created after InitializeComponent, because the VariationHelper
        /// constructor subscribes to CellParsing on the designer-created grid returned by Grid.
        /// </summary>
        public He7DryWeatherFlowControl() {
            m_sampleTimeSerieConstructor = new He7DryWeatherFlowTimeSerieConstructor();
            InitializeComponent();

            // Combines the current culture's short date and long time patterns so the picker also
            // shows and edits the time of day, e.g. "M/d/yyyy h:mm:ss tt" under en-US.
            dtpStart.Format = DateTimePickerFormat.Custom;
            var f = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            dtpStart.CustomFormat = string.Format("{0} {1}", f.ShortDatePattern, f.LongTimePattern);

            m_variationControlStartegies = new ReadOnlyCollection<VariationHelper>(new VariationHelper[]
            {
                new HourlyVariationHelper(this),
                new HourlyWeekendVariationHelper(this),
                new DailyVariationHelper(this),
                new MonthlyVariationHelper(this),
            });

            m_listMediator = new DatasetItemListMediator<IHe7DryWeatherFlow> {
                AddButton = btnAddItem,
                DeleteButton = btnDeleteSelectedItems,
                ItemsList = ltbItems,
                RenameButton = btnRenameSelectedItem,
                CopyButton = btnCopy,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7DryWeatherFlow> {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME,
                }
            };
            // Renames go through ListMediatorOnItemRenamed.
            m_listMediator.ItemRenamed += ListMediatorOnItemRenamed;
            m_itemControlsMediator = new FogDataItemControlMediator<IHe7DryWeatherFlow>();


            // The name box is read-only in the designer; its write-back trims the text and assigns
            // it as the new id through IRenamable.
            m_itemControlsMediator.BindTextBoxToProperty(txtSelectedItemName, (textbox, item) => textbox.Text = item.Name, (textbox, item) => ((IRenamable)item).AssignId(textbox.Text.Trim()));
            m_itemControlsMediator.BindTextBoxToProperty(txtComment, (textbox, item) => textbox.Text = item.Comment, (textbox, item) => item.Comment = textbox.Text.Trim());


            m_itemControlsMediator.BindCheckBoxToProperty(chbHourlyVariation, (checkbox, item) => checkbox.Checked = item.HourlyVariation.Enabled, (checkbox, item) => item.HourlyVariation.Enabled = checkbox.Checked);
            m_itemControlsMediator.BindCheckBoxToProperty(chbHourlyVariationWeekend, (checkbox, item) => checkbox.Checked = item.HourlyWeekendVariation.Enabled, (checkbox, item) => item.HourlyWeekendVariation.Enabled = checkbox.Checked);
            m_itemControlsMediator.BindCheckBoxToProperty(chbDailyVariation, (checkbox, item) => checkbox.Checked = item.DailyVariation.Enabled, (checkbox, item) => item.DailyVariation.Enabled = checkbox.Checked);
            m_itemControlsMediator.BindCheckBoxToProperty(chbMonthlyVariation, (checkbox, item) => checkbox.Checked = item.MonthlyVariation.Enabled, (checkbox, item) => item.MonthlyVariation.Enabled = checkbox.Checked);

            // Each grid and checksum box has its Enabled bound to its checkbox, so unchecking a
            // variation greys out its table and sum.
            dgvHourlyVariation.DataBindings.Add("Enabled", chbHourlyVariation, "Checked");
            txtHourlyVariationChecksum.DataBindings.Add("Enabled", chbHourlyVariation, "Checked");

            dgvHourlyVariationWeekend.DataBindings.Add("Enabled", chbHourlyVariationWeekend, "Checked");
            txtHourlyVariationWeekendChecksum.DataBindings.Add("Enabled", chbHourlyVariationWeekend, "Checked");

            dgvDailyVariation.DataBindings.Add("Enabled", chbDailyVariation, "Checked");
            txtDailyVariationChecksum.DataBindings.Add("Enabled", chbDailyVariation, "Checked");

            dgvMonthlyVariation.DataBindings.Add("Enabled", chbMonthlyVariation, "Checked");
            txtMonthlyVariationChecksum.DataBindings.Add("Enabled", chbMonthlyVariation, "Checked");

            // The settings are reset to defaults right after creation, then the section line width
            // is set to 1 before the chart takes them over.
            m_settings = new CrossSectionEditorFormSetting(SETTING_TASK_NAME);
            ((IBaseSetting)m_settings).DiscardAllValuesToDefaults();

            m_settings.CSEditor.GraphControl.WorkArea.Construct.SectionLine.Width = 1;
            chart.Settings = m_settings.CSEditor.GraphControl;
            // Overrides the DrawPoints = true set in InitializeComponent.
            chart.DrawPoints = false;
        }

        /// <summary>
        /// Reads and writes the picker directly; setting it raises ValueChanged and so redraws the
        /// chart.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(typeof(DateTime), "Now")]
        public DateTime Start {
            get { return dtpStart.Value; }
            set { dtpStart.Value = value; }
        }

        /// <summary>
        /// The getter tests the radio buttons in the order Day, Week, Month, Year and returns
        /// Unknown only when none is checked. The setter unchecks all four for Unknown or any other
        /// unlisted value. Each change raises CheckedChanged, which redraws the chart.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(He7DryWeatherFlowSampleInterval.Day)]
        public He7DryWeatherFlowSampleInterval SampleCurveDuration {
            get {
                if (rbnDay.Checked) {
                    return He7DryWeatherFlowSampleInterval.Day;
                }
                if (rbnWeek.Checked) {
                    return He7DryWeatherFlowSampleInterval.Week;
                }
                if (rbnMonth.Checked) {
                    return He7DryWeatherFlowSampleInterval.Month;
                }
                if (rbnYear.Checked) {
                    return He7DryWeatherFlowSampleInterval.Year;
                }

                return He7DryWeatherFlowSampleInterval.Unknown;
            }
            set {
                switch (value) {
                    case He7DryWeatherFlowSampleInterval.Day:
                        rbnDay.Checked = true;
                        break;
                    case He7DryWeatherFlowSampleInterval.Week:
                        rbnWeek.Checked = true;
                        break;
                    case He7DryWeatherFlowSampleInterval.Month:
                        rbnMonth.Checked = true;
                        break;
                    case He7DryWeatherFlowSampleInterval.Year:
                        rbnYear.Checked = true;
                        break;
                    default:
                        Array.ForEach(new[] { rbnDay, rbnWeek, rbnMonth, rbnYear }, radioButton => radioButton.Checked = false);
                        break;
                }
            }
        }

        /// <summary>
        /// Null when the parameter set's dataset is not a He7DryWeatherFlowDataset.
        /// </summary>
        private He7DryWeatherFlowDataset Dataset {
            get { return ((IHe7DryWeatherFlowParameterSet)ParameterSet).Dataset as He7DryWeatherFlowDataset; }
        }

        private IHe7DryWeatherFlow CurrentDryWeatherFlow {
            get { return m_listMediator.CurrentItem; }
        }

        /// <summary>
        /// Columns are built first because UpdateValues finds each cell's column definition through
        /// the column Tag. The ItemChanged and ItemPropertyChanged handlers are attached before
        /// Initialize(Dataset), so any selection made during initialization already reaches
        /// OnItemChanged. Any exception is shown as a message instead of propagating.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            try {
                base.OnLoad(e);

                foreach (VariationHelper variationControlStartegy in m_variationControlStartegies) {
                    variationControlStartegy.InitializeColumns();
                }

                m_itemControlsMediator.Initialize();
                m_listMediator.DefaultItemId = DefaultItemId;
                m_listMediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_listMediator.ItemChanged += OnItemChanged;
                m_listMediator.ItemPropertyChanged += OnItemPropertyChanged;
                m_listMediator.Initialize(Dataset);
            } catch (Exception ex) {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Selects the item whose id equals DefaultItemId.
        /// </summary>
        protected override void SelectDefaultItem() {
            m_listMediator.SelectItemById(DefaultItemId);
        }

        /// <summary>
        /// Refreshes only the mediator-bound controls; the grids and the chart are left as they
        /// are.
        /// </summary>
        private void OnItemPropertyChanged(object sender, EventArgs e) {
            m_itemControlsMediator.UpdateControlValues();
        }

        /// <summary>
        /// The control mediator gets the new item before the grids refresh. The helpers read
        /// CurrentDryWeatherFlow themselves, and the chart is rebuilt last from the checkbox states
        /// the mediator has just set.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs e) {
            m_itemControlsMediator.CurrentItem = CurrentDryWeatherFlow;

            foreach (VariationHelper variationControlStartegy in m_variationControlStartegies) {
                variationControlStartegy.UpdateValues();
            }

            UpdateChartData();
        }

        /// <summary>
        /// Does nothing while no item is selected. Each variation whose checkbox is unchecked is
        /// handed to the constructor as null, together with the picker's start time and the chosen
        /// interval. The chart's time series is built on the first call and updated in place on
        /// later calls.
        /// </summary>
        private void UpdateChartData() {
            if (CurrentDryWeatherFlow == null) {
                return;
            }

            // First never throws here, since the constructor puts one helper of each subclass into
            // the collection.
            VariationHelper hourlyVariation = m_variationControlStartegies.First(controlStrategy => controlStrategy is HourlyVariationHelper);
            VariationHelper hourlyWeekendVariation = m_variationControlStartegies.First(controlStrategy => controlStrategy is HourlyWeekendVariationHelper);
            VariationHelper dailyVariation = m_variationControlStartegies.First(controlStrategy => controlStrategy is DailyVariationHelper);
            VariationHelper monthlyVariation = m_variationControlStartegies.First(controlStrategy => controlStrategy is MonthlyVariationHelper);

            m_sampleTimeSerieConstructor.DayVariation = hourlyVariation.Enabled.Checked ? hourlyVariation.Variation : null;
            m_sampleTimeSerieConstructor.WeekendVariation = hourlyWeekendVariation.Enabled.Checked ? hourlyWeekendVariation.Variation : null;
            m_sampleTimeSerieConstructor.WeekVariation = dailyVariation.Enabled.Checked ? dailyVariation.Variation : null;
            m_sampleTimeSerieConstructor.YearVariation = monthlyVariation.Enabled.Checked ? monthlyVariation.Variation : null;
            m_sampleTimeSerieConstructor.StartTime = dtpStart.Value;
            m_sampleTimeSerieConstructor.SampleDuration = SampleCurveDuration;

            IFogVisualizableSpecialObject sampleTimeSerie = chart.ObjectToVisualize;
            if (sampleTimeSerie == null) {
                sampleTimeSerie = m_sampleTimeSerieConstructor.ConstructSampleTimeSerie();
            } else {
                m_sampleTimeSerieConstructor.UpdateSampleTimeSerie(sampleTimeSerie);
            }

            chart.ObjectToVisualize = sampleTimeSerie;
        }

        /// <summary>
        /// Shared handler for the four variation checkboxes, the start picker and the four interval
        /// radio buttons.
        /// </summary>
        private void OnSampleInfluencingValueChanged(object sender, EventArgs e) {
            UpdateChartData();
        }

        /// <summary>
        /// Always reports FogHelpCodes.Unknown.
        /// </summary>
        public FogHelpCodes HelpCode {
            get { return FogHelpCodes.Unknown; }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e) {

        }


        #region Helper Classes

        /// <summary>
        /// Binds one grid, its enable checkbox and its checksum box to one variation component of
        /// the current item. The constructor subscribes to CellParsing through the abstract Grid
        /// property. This works because every subclass getter only reads a parent field that exists
        /// after InitializeComponent.
        /// </summary>
        private abstract class VariationHelper
        {
            protected readonly He7DryWeatherFlowControl m_parent;

            protected VariationHelper(He7DryWeatherFlowControl parent)
            {
                m_parent = parent;

                Grid.CellParsing += Grid_CellParsing;
            }

            public abstract DataGridView Grid { get; }
            public abstract CheckBox Enabled { get; }
            public abstract TextBox Checksum { get; }
            public abstract IHe7DryWeatherFlowVariationComponent Variation { get; }
            public abstract IEnumerable<IHe7DryWeatherFlowVariationColumn> Columns { get; }

            /// <summary>
            /// Re-entry guard for Grid_CellValueChanged, which writes the rounded value back into
            /// the cell and so raises CellValueChanged again.
            /// </summary>
            protected bool Updating { get; private set; }

            /// <summary>
            /// Replaces the designer's columns with one column per definition from Columns,
            /// clearing first so a repeated call does not duplicate them. Each definition is stored
            /// in the column's Tag, where parsing, filling and writing look it up.
            /// </summary>
            public void InitializeColumns()
            {
                ((ISupportInitialize)Grid).BeginInit();

                Grid.Columns.Clear();

                foreach (IHe7DryWeatherFlowVariationColumn columnDefinition in Columns)
                {
                    var column = new DataGridViewTextBoxColumn
                    {
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                        HeaderText = columnDefinition.Caption,
                        Name = columnDefinition.Name,
                        ReadOnly = columnDefinition.IsReadOnly,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        ValueType = columnDefinition.ValueType,
                        Tag = columnDefinition,
                    };

                    Grid.Columns.Add(column);
                }

                ((ISupportInitialize)Grid).EndInit();
            }

            public void UpdateValues()
            {
                UpdateDataGridViewRows();
                UpdateChecksumTextBox();
            }

            /// <summary>
            /// CellValueChanged is detached while rows are refilled, so filling the grid from the
            /// model is not written back into it. The finally block reattaches it even if filling
            /// throws. One row is added per point, and each cell gets the variation's formatted
            /// value for that row index and column definition.
            /// </summary>
            private void UpdateDataGridViewRows()
            {
                Grid.CellValueChanged -= Grid_CellValueChanged;
                ((ISupportInitialize)Grid).BeginInit();

                try
                {
                    Grid.Rows.Clear();

                    if (Variation != null)
                    {
                        for (int i = 0; i < Variation.PointCount; i++)
                        {
                            DataGridViewRow row = Grid.Rows[Grid.Rows.Add()];
                            foreach (DataGridViewColumn column in Grid.Columns)
                            {
                                row.Cells[column.Index].Value = Variation.GetFormattedValue(row.Index, column.Tag as IHe7DryWeatherFlowVariationColumn);
                            }
                        }
                    }
                }
                finally
                {
                    ((ISupportInitialize)Grid).EndInit();
                    Grid.CellValueChanged += Grid_CellValueChanged;
                }
            }

            /// <summary>
            /// The checksum is 0 without a variation and is shown rounded to 4 places, e.g.
            /// 23.99996 shows as 24. The error icon sits on the checkbox and is cleared with an
            /// empty string when there is no variation or it is valid. Otherwise the message
            /// includes the reference checksum.
            /// </summary>
            private void UpdateChecksumTextBox()
            {
                double checksum = 0;

                if (Variation != null)
                {
                    checksum = Variation.CalculateChecksum();
                }

                Checksum.Text = Math.Round(checksum, 4).ToString();
                m_parent.errorProvider.SetIconAlignment(Enabled, ErrorIconAlignment.BottomRight);
                m_parent.errorProvider.SetError(Enabled, Variation == null || Variation.IsValid ? string.Empty : string.Format(Resources.DWF_CHECKSUM_ERROR_MESSAGE, Variation.ReferenceChecksum));
            }

            /// <summary>
            /// Returns null for indexes outside the column range, e.g. -1.
            /// </summary>
            private IHe7DryWeatherFlowVariationColumn GetColumnDefinition(int columnIndex)
            {
                if (columnIndex < 0 || columnIndex >= Grid.Columns.Count)
                {
                    return null;
                }
                return Grid.Columns[columnIndex].Tag as IHe7DryWeatherFlowVariationColumn;
            }

            /// <summary>
            /// A null or DBNull cell counts as 0.0. Any other value must already be a boxed double,
            /// which the column's TryParse in Grid_CellParsing supplies. The value is rounded to 2
            /// places (1.236 becomes 1.24) and written back to the cell. It is then stored in the
            /// variation, and the checksum and the chart are refreshed in that order.
            /// </summary>
            private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
                if (Updating)
                {
                    return;
                }
                Updating = true;

                try
                {
                    if (m_parent.CurrentDryWeatherFlow != null)
                    {
                        IHe7DryWeatherFlowVariationColumn columnDefinition = GetColumnDefinition(e.ColumnIndex);
                        double value;

                        object cellValue = Grid[e.ColumnIndex, e.RowIndex].Value;
                        value = cellValue == null || cellValue is DBNull ? 0.0 : (double)cellValue;
                        value = Math.Round(value, 2);
                        Grid[e.ColumnIndex, e.RowIndex].Value = value;
                        Variation.SetDoubleValue(e.RowIndex, columnDefinition, value);
                        UpdateChecksumTextBox();
                        m_parent.UpdateChartData();
                    }
                }
                finally
                {
                    Updating = false;
                }
            }

            /// <summary>
            /// Parsing is delegated to the column definition's TryParse. On success the parsed
            /// object becomes the cell value and ParsingApplied tells the grid to keep it. On
            /// failure ParsingApplied is false and the grid falls back to its own parsing. With no
            /// item selected the event is left untouched.
            /// </summary>
            private void Grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
            {
                if (m_parent.CurrentDryWeatherFlow != null)
                {
                    string txt = (string)e.Value;
                    object parsedValue;
                    if (GetColumnDefinition(e.ColumnIndex).TryParse(txt, out parsedValue))
                    {
                        e.Value = parsedValue;
                        e.ParsingApplied = true;
                    }
                    else
                    {
                        e.ParsingApplied = false;
                    }
                }
            }
        }

        /// <summary>
        /// Hourly variation: hourly grid, checkbox and checksum box, with the dataset's hourly
        /// column definitions.
        /// </summary>
        private class HourlyVariationHelper : VariationHelper
        {
            public HourlyVariationHelper(He7DryWeatherFlowControl parent) : base(parent)
            {
            }

            public override DataGridView Grid
            {
                get { return m_parent.dgvHourlyVariation; }
            }

            public override CheckBox Enabled
            {
                get { return m_parent.chbHourlyVariation; }
            }

            public override TextBox Checksum
            {
                get { return m_parent.txtHourlyVariationChecksum; }
            }

            public override IHe7DryWeatherFlowVariationComponent Variation
            {
                // Null with no item selected, which makes UpdateValues show an empty grid and a
                // checksum of 0.
                get { return m_parent.CurrentDryWeatherFlow == null ? null : m_parent.CurrentDryWeatherFlow.HourlyVariation; }
            }

            public override IEnumerable<IHe7DryWeatherFlowVariationColumn> Columns
            {
                get { return m_parent.Dataset.HourlyVariationColumns; }
            }
        }

        /// <summary>
        /// Weekend hourly variation, wired to the weekend grid, checkbox and checksum box.
        /// </summary>
        private class HourlyWeekendVariationHelper : VariationHelper
        {
            public HourlyWeekendVariationHelper(He7DryWeatherFlowControl parent) : base(parent)
            {
            }

            public override DataGridView Grid
            {
                get { return m_parent.dgvHourlyVariationWeekend; }
            }

            public override CheckBox Enabled
            {
                get { return m_parent.chbHourlyVariationWeekend; }
            }

            public override TextBox Checksum
            {
                get { return m_parent.txtHourlyVariationWeekendChecksum; }
            }

            public override IHe7DryWeatherFlowVariationComponent Variation
            {
                get { return m_parent.CurrentDryWeatherFlow == null ? null : m_parent.CurrentDryWeatherFlow.HourlyWeekendVariation; }
            }

            public override IEnumerable<IHe7DryWeatherFlowVariationColumn> Columns
            {
                get { return m_parent.Dataset.HourlyWeekendVariationColumns; }
            }
        }

        /// <summary>
        /// Daily variation, wired to the daily grid and the dataset's daily column definitions.
        /// </summary>
        private class DailyVariationHelper : VariationHelper
        {
            public DailyVariationHelper(He7DryWeatherFlowControl parent) : base(parent)
            {
            }

            public override DataGridView Grid
            {
                get { return m_parent.dgvDailyVariation; }
            }

            public override CheckBox Enabled
            {
                get { return m_parent.chbDailyVariation; }
            }

            public override TextBox Checksum
            {
                get { return m_parent.txtDailyVariationChecksum; }
            }

            public override IHe7DryWeatherFlowVariationComponent Variation
            {
                get { return m_parent.CurrentDryWeatherFlow == null ? null : m_parent.CurrentDryWeatherFlow.DailyVariation; }
            }

            public override IEnumerable<IHe7DryWeatherFlowVariationColumn> Columns
            {
                get { return m_parent.Dataset.DailyVariationColumns; }
            }
        }

        /// <summary>
        /// Monthly variation, wired to the monthly grid and the dataset's monthly column
        /// definitions.
        /// </summary>
        private class MonthlyVariationHelper : VariationHelper
        {
            public MonthlyVariationHelper(He7DryWeatherFlowControl parent) : base(parent)
            {
            }

            public override DataGridView Grid
            {
                get { return m_parent.dgvMonthlyVariation; }
            }

            public override CheckBox Enabled
            {
                get { return m_parent.chbMonthlyVariation; }
            }

            public override TextBox Checksum
            {
                get { return m_parent.txtMonthlyVariationChecksum; }
            }

            public override IHe7DryWeatherFlowVariationComponent Variation
            {
                get { return m_parent.CurrentDryWeatherFlow == null ? null : m_parent.CurrentDryWeatherFlow.MonthlyVariation; }
            }

            public override IEnumerable<IHe7DryWeatherFlowVariationColumn> Columns
            {
                get { return m_parent.Dataset.MonthlyVariationColumns; }
            }
        }

        #endregion
    }
}
