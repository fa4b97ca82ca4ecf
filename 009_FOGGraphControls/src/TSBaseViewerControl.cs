/*
 * Provides a base WinForms control for time-series viewers, along with nested helpers that connect
 * grids and lists to a set of time series. The base control holds the project, a lazily created
 * settings object and the time-series set. It forwards settings and the current time step to a
 * graph control that subclasses supply by overriding GraphViewerControl. VirtualTimeSeriesTable
 * fills a DataGridView on demand from whichever series a delegate returns, and copies the selected
 * cells to the clipboard as tab-separated rows. TimeSeriesList wraps a ListView in which checked
 * items mark the series to plot and the selected item marks the current series; it raises its own
 * events except during bulk updates. ColorManagingTimeSeriesList adds a dialog for editing the
 * selected series' line setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Controls;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// The Settings setter dereferences GraphViewerControl, so any use of Settings needs a subclass
    /// that returns a non-null graph control.
    /// </summary>
    public class TSBaseViewerControl : IndependentLocalizableControl
    {
        private IFogProject m_project;
        /// <summary>
        /// Backing field for TimeSeriesDataSet; subclasses may read or replace it directly without
        /// going through the virtual property.
        /// </summary>
        protected IFOGTimeSeriesSet m_timeSeriesDataSet;
        /// <summary>
        /// Rebuilt each time Project is assigned, and null whenever no project is set.
        /// </summary>
        protected FOG.Common.ApplicationContext m_appContext;
        /// <summary>
        /// Null until Settings is first read or assigned; the getter then creates the defaults.
        /// </summary>
        private ITSEditorControlSetting m_settings;
        private IHelpFactory m_helpFactory;
        private IContainer components;

        public TSBaseViewerControl()
        {
            InitializeComponent();
            HelpCode = FogHelpCodes.ResultTimeSeriesViewer;
        }

        public event EventHandler OnWindowCloseRequested;

        /// <summary>
        /// Settings are reset to defaults before they are assigned. The assignment goes through the
        /// Settings setter, so the graph control receives the GraphControl part of the fresh
        /// settings at once.
        /// </summary>
        protected void InitializeSettings()
        {
            ITSEditorControlSetting settings = new TSEditorControlSetting("TimeSeriesViewerSettings");
            settings.DiscardAllValuesToDefaults();
            Settings = settings;
        }

        public void SetHelpFactory(IHelpFactory helpFactory)
        {
            m_helpFactory = helpFactory;
        }

        /// <summary>
        /// Returns whatever SetHelpFactory stored, which is null until that method is called.
        /// </summary>
        protected override IHelpFactory HelpFactory
        {
            get { return m_helpFactory; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFogProject Project
        {
            get { return m_project; }
            // Both fields are updated before OnProjectSetting runs, so overrides see the new
            // project and its matching application context.
            set
            {
                m_project = value;
                m_appContext = (m_project != null) ? new FOG.Common.ApplicationContext(m_project.ConfigurationManager.Application) : null;
                OnProjectSetting();
            }
        }

        /// <summary>
        /// Hook for subclasses; it is called after every Project assignment, including assignments
        /// of null.
        /// </summary>
        protected virtual void OnProjectSetting()
        {
        }

        /// <summary>
        /// Only raises the request; closing is left to subscribers, and nothing happens when there
        /// are none.
        /// </summary>
        protected void CloseWindow()
        {
            if (OnWindowCloseRequested != null)
            {
                OnWindowCloseRequested(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ITSEditorControlSetting Settings
        {
            get
            {
                // On the first read InitializeSettings assigns through the setter, so m_settings
                // is non-null afterwards.
                if (m_settings == null)
                {
                    InitializeSettings();
                }
                return m_settings;
            }
            set
            {
                m_settings = value;
                // Passes only the graph-control part of the settings to the graph; a null value
                // clears the graph's settings as well.
                GraphViewerControl.Settings = (m_settings != null) ? m_settings.GraphControl : null;
            }
        }

        /// <summary>
        /// The base returns null; viewers that embed a graph override this so that Settings,
        /// CurrentTimeStep and AssignLineSettingsToTimeSeries can reach it.
        /// </summary>
        protected virtual TSAdvancedGraphControl GraphViewerControl
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the converter of the first series in the set. It returns null for a null or
        /// empty set, or when enumerating the set throws, because that exception is swallowed.
        /// </summary>
        protected static IFogTimeInfoConverter GetInfoConverter(IFOGTimeSeriesSet timeSeriesSet)
        {
            if (timeSeriesSet == null)
            {
                return null;
            }

            try
            {
                // The return inside the loop makes this a first-or-default lookup; later series
                // are never inspected.
                foreach (IFogTimeSeries timeSeries in timeSeriesSet.GetItems())
                {
                    return timeSeries.Converter;
                }
            }
            catch
            {
            }
            return null;
        }

        public virtual IFOGTimeSeriesSet TimeSeriesDataSet
        {
            get { return m_timeSeriesDataSet; }
            set { m_timeSeriesDataSet = value; }
        }

        /// <summary>
        /// Gives each series that lacks a line setting the graph's setting for its position, and
        /// keeps existing settings. The index counts every series, so the third series gets
        /// GetNextLineSettings(2) even when the first two already had settings. TimeSeriesDataSet
        /// and GraphViewerControl must both be non-null.
        /// </summary>
        protected void AssignLineSettingsToTimeSeries()
        {
            int index = 0;
            foreach (IFogTimeSeries ts in TimeSeriesDataSet.GetItems())
            {
                ts.LineSetting = ts.LineSetting ?? GraphViewerControl.GetNextLineSettings(index);
                index++;
            }
        }

        public IFOGTimeViewerWindow ParentWindow { get; set; }

        public virtual long CurrentTimeStep
        {
            // Reads 0 when there is no graph; the setter below forwards without that check.
            get
            {
                if (GraphViewerControl == null)
                {
                    return 0;
                }
                return GraphViewerControl.CurrentTimeStep;
            }
            set { GraphViewerControl.CurrentTimeStep = value; }
        }

        /// <summary>
        /// With a project, finds the results toolbar by name and docks it visibly if it is hidden,
        /// then makes the viewer tool command the application's current tool. It stops silently
        /// when the toolbar is not found and does nothing without a project.
        /// </summary>
        protected virtual void ActivateIdentifyTimeSeriesTool()
        {
            if (Project != null)
            {
                ICommandBar cmdBar =
                    Project.Structure.Application.Document.CommandBars.Find("FOGResultsToolbar", false, true) as
                    ICommandBar;
                if (cmdBar == null)
                {
                    return;
                }

                if (!cmdBar.IsVisible())
                {
                    cmdBar.Dock(esriDockFlags.esriDockShow, null);
                }

                ICommandItem cmd =
                    Project.Structure.Application.Document.CommandBars.Find(
                        "FOG_Extension_Simulation_TimeSeriesViewerTool", false, true);
                if (cmd != null)
                {
                    Project.Structure.Application.CurrentTool = cmd;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Name = "TSBaseViewerControl";
            Size = new Size(157, 154);
            ResumeLayout(false);
        }

        /// <summary>
        /// Subscribes to the grid's events in its constructor. Each requested cell is then computed
        /// from whatever series SelectTimeSerieToShowInTable returns at that moment. The delegate
        /// and TimeInfoConverter must be set before the grid asks for values; otherwise the
        /// swallowed exception leaves cells empty.
        /// </summary>
        protected class VirtualTimeSeriesTable
        {
            public delegate IFogTimeSeries TimeSerieSelector();

            public VirtualTimeSeriesTable(DataGridView valuesGrid, DataGridViewTextBoxColumn timeColumn,
                                          DataGridViewTextBoxColumn valueColumn)
            {
                ValuesGrid = valuesGrid;
                TimeColumn = timeColumn;
                ValueColumn = valueColumn;
                ValuesGrid.CellValueNeeded += ValuesGrid_CellValueNeeded;
                ValuesGrid.ColumnHeaderMouseClick += ValuesGrid_ColumnHeaderMouseClick;
            }

            private DataGridView ValuesGrid { get; set; }
            private DataGridViewTextBoxColumn TimeColumn { get; set; }
            private DataGridViewTextBoxColumn ValueColumn { get; set; }

            /// <summary>
            /// A negative value disables rounding; the default of 0 rounds values to whole numbers.
            /// </summary>
            public int NetworkLevelPrecision { get; set; }
            public IFogTimeInfoConverter TimeInfoConverter { get; set; }
            public TimeSerieSelector SelectTimeSerieToShowInTable { get; set; }

            public void AdjustRowCount(IFogTimeSeries timeSeriesToShowInTable)
            {
                // A null series gives 0 rows, which empties the grid.
                int rowCount = (timeSeriesToShowInTable != null) ? timeSeriesToShowInTable.Table.RowCount : 0;
                ChangeRowCount(rowCount);
            }

            private void ChangeRowCount(int newRowCount)
            {
                // Changing RowCount and invalidating makes the grid ask again for every visible
                // cell through CellValueNeeded.
                ValuesGrid.RowCount = newRowCount;
                ValuesGrid.Invalidate();
            }

            /// <summary>
            /// Builds one line per selected row, ordered by row index through the SortedList. A
            /// time cell is placed in front of the row's text and value cells are appended after a
            /// tab. For example, selecting the time "00:10" and the value 5 of one row, in either
            /// order, yields "00:10\t5", while selecting only the value yields "\t5".
            /// </summary>
            public void CopySelectionToClipboard()
            {
                System.Windows.Forms.Clipboard.Clear();

                SortedList<int, string> selectedRows = new SortedList<int, string>();
                for (int i = 0; i < ValuesGrid.SelectedCells.Count; i++)
                {
                    DataGridViewCell cell = ValuesGrid.SelectedCells[i];
                    string cellValue = (cell.ColumnIndex == TimeColumn.Index)
                                           ? cell.Value.ToString()
                                           : "\t" + cell.Value;
                    if (!selectedRows.ContainsKey(cell.RowIndex))
                    {
                        selectedRows.Add(cell.RowIndex, cellValue);
                    }
                    else
                    {
                        selectedRows[cell.RowIndex] = (cell.ColumnIndex == TimeColumn.Index)
                                                          ? cellValue + selectedRows[cell.RowIndex]
                                                          : selectedRows[cell.RowIndex] + cellValue;
                    }
                }

                StringBuilder sb = new StringBuilder();
                foreach (string selectedRow in selectedRows.Values)
                {
                    sb.AppendLine(selectedRow);
                }

                System.Windows.Forms.Clipboard.SetText(sb.ToString());
            }

            private void ValuesGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
            {
                SetCellValueViaSetOfOriginalPoints(e);
            }

            /// <summary>
            /// For each requested cell, the method looks up the current series and skips empty
            /// tables and rows past the table's end. It formats the time column from seconds
            /// through the converter and reads the value column from data column 0, rounded to the
            /// set precision. Any exception leaves the cell empty.
            /// </summary>
            private void SetCellValueViaSetOfOriginalPoints(DataGridViewCellValueEventArgs e)
            {
                try
                {
                    IFogTimeSeries timeseriesToShowInTable = SelectTimeSerieToShowInTable();
                    if (timeseriesToShowInTable != null)
                    {
                        IFOGTable4TimeSeries currentTable = timeseriesToShowInTable.Table;
                        if (currentTable.RowCount == 0)
                        {
                            return;
                        }

                        // Guards against a grid whose RowCount is larger than the current series'
                        // table.
                        if (e.RowIndex >= currentTable.RowCount)
                        {
                            return;
                        }

                        if (e.ColumnIndex == TimeColumn.Index)
                        {
                            double passedSec = currentTable.GetTimeInSeconds(e.RowIndex);
                            e.Value = TimeInfoConverter.GetTimeAsStringFromSeconds(passedSec);
                        }
                        else if (e.ColumnIndex == ValueColumn.Index)
                        {
                            int netLevelPrec = NetworkLevelPrecision;
                            double dataPoint = currentTable.GetData(e.RowIndex, 0);
                            // With a precision of 2, a value of 3.14159 shows as 3.14; with -1,
                            // the raw double is shown.
                            e.Value = (netLevelPrec >= 0) ? Math.Round(dataPoint, netLevelPrec) : dataPoint;
                        }
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// A left click on a visible header toggles the whole column: if every cell in it is
            /// already selected, all are deselected, otherwise all are selected. With zero rows
            /// colSel stays true and the loops do nothing.
            /// </summary>
            private void ValuesGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
            {
                if ((e.Button == MouseButtons.Left) && ValuesGrid.Columns[e.ColumnIndex].Visible)
                {
                    bool colSel = true;
                    for (int iRow = 0; iRow < ValuesGrid.RowCount; iRow++)
                    {
                        colSel &= ValuesGrid.Rows[iRow].Cells[e.ColumnIndex].Selected;
                    }
                    for (int iRow = 0; iRow < ValuesGrid.RowCount; iRow++)
                    {
                        ValuesGrid.Rows[iRow].Cells[e.ColumnIndex].Selected = !colSel;
                    }
                }
            }
        }

        /// <summary>
        /// Two narrow columns are inserted in front of the list's columns: one for the check box
        /// and one for the colour swatch; the series name goes in the third subitem. Each item's
        /// Tag holds the series OID, which is used to look the series up in the loaded set. A
        /// change to a check raises SelectedValueChanged, and a selection change raises
        /// CurrentItemChanged.
        /// </summary>
        protected class TimeSeriesList
        {
            private IFOGTimeSeriesSet m_timeSeriesDataset;
            /// <summary>
            /// Suppresses this list's own events while items are bulk-loaded or re-checked.
            /// </summary>
            private readonly EventSilencer m_silencer = new EventSilencer();

            public TimeSeriesList(ListView list)
            {
                ListControl = list;

                ColumnHeader colCheckable = new ColumnHeader {Text = "", Width = 10};
                ListControl.Columns.Insert(0, colCheckable);

                ColumnHeader colColor = new ColumnHeader { Text = "", Width = 10 };
                ListControl.Columns.Insert(1, colColor);

                ListControl.SelectedIndexChanged += ListControl_SelectedValueChanged;
                ListControl.ItemChecked += ListControl_ItemChecked;

                // Only column 1 is custom drawn; DrawSubItem falls back to default drawing for
                // every other column.
                ListControl.OwnerDraw = true;
                ListControl.DrawSubItem += ListControl_DrawSubItem;
            }

            public event EventHandler SelectedValueChanged;
            public event EventHandler CurrentItemChanged;

            protected ListView ListControl { get; set; }

            /// <summary>
            /// The first two subitems are placeholders for the check and colour columns, and Tag
            /// stores the OID that GetAssociatedTimeSerie casts back to int.
            /// </summary>
            protected ListViewItem CreateListRow(string text, int oid)
            {
                ListViewItem item = new ListViewItem(" ") {Tag = oid};
                item.SubItems.Add(" ");
                item.SubItems.Add(text);
                return item;
            }

            public void LoadTimeseries(IFOGTimeSeriesSet timeSeriesSet)
            {
                // Stored before the list is filled, because every item-to-series lookup goes
                // through this field.
                m_timeSeriesDataset = timeSeriesSet;
                LoadItemsList(timeSeriesSet);
                ListControl.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }

            /// <summary>
            /// Lazily maps checked items to series by OID, and rereads the checked items on each
            /// enumeration. The entries are null while no set is loaded.
            /// </summary>
            private IEnumerable<IFogTimeSeries> VisualizableTimeSeries
            {
                get
                {
                    return
                        ListControl.CheckedItems.Cast<ListViewItem>().Select(
                            item => GetAssociatedTimeSerie(item));
                }
            }

            /// <summary>
            /// Flattens the tabular pieces of each checked series into one set that starts empty
            /// and comes from the loaded dataset. Each piece is stamped with its series'
            /// description and line setting, so the graph's captions and colours match the list. A
            /// set must already be loaded.
            /// </summary>
            public IFOGSetOfTabData2D CollectVisualizableItems()
            {
                IFOGSetOfTabData2D setToReturn = m_timeSeriesDataset.GetEmptySetOfTabData2D();
                foreach (IFogTimeSeries timeSerie in VisualizableTimeSeries)
                {
                    IFOGSetOfTabData2D set = timeSerie.SetOfTabData2D;
                    for (int i = 0; i < set.Count; i++)
                    {
                        IFOGTabData2D tabData2D = set.Get(i);
                        tabData2D.Caption = timeSerie.Description;
                        tabData2D.LineSetting = timeSerie.LineSetting;
                        setToReturn.Add(tabData2D);
                    }
                }
                return setToReturn;
            }

            public List<IFogTimeSeries> CollectVisualizableTimeSeries()
            {
                return VisualizableTimeSeries.ToList();
            }

            public int VisualizableItemsCount
            {
                get { return ListControl.CheckedItems.Count; }
            }

            public int SelectedItemsCount
            {
                get { return ListControl.SelectedItems.Count; }
            }

            /// <summary>
            /// Returns -1 when nothing is selected, otherwise the first selected index.
            /// </summary>
            private int SelectedIndex
            {
                get
                {
                    if (ListControl.SelectedIndices.Count <= 0)
                    {
                        return -1;
                    }
                    return ListControl.SelectedIndices[0];
                }
            }

            public IFogTimeSeries GetFirstSelectedTimeSerie()
            {
                if (m_timeSeriesDataset == null)
                {
                    return null;
                }
                if (SelectedIndex >= 0)
                {
                    return this[SelectedIndex];
                }
                return null;
            }

            /// <summary>
            /// Clears and refills the list with every item checked, inside the silenced block so
            /// that no check events fire. The last item is then selected outside that block, so its
            /// selection change is not suppressed by the silencer. A null name dictionary leaves
            /// the list empty.
            /// </summary>
            private void LoadItemsList(IFOGTimeSeriesSet timeSeriesSet)
            {
                IDictionary<int, string> timeSeriesNamesWithOids = timeSeriesSet.GetListNames();

                ListControl.BeginUpdate();
                using (m_silencer.SilenceEvents())
                {
                    ListControl.Items.Clear();
                    if (timeSeriesNamesWithOids != null)
                    {
                        foreach (var nameWithOid in timeSeriesNamesWithOids)
                        {
                            ListControl.Items.Add(CreateListRow(nameWithOid.Value, nameWithOid.Key));
                        }

                        for (int i = 0; i < ListControl.Items.Count; i++)
                        {
                            SetVisualizable(i, true);
                        }
                    }
                }

                if (ListControl.Items.Count > 0)
                {
                    ListControl.Items[ListControl.Items.Count - 1].Selected = true;
                }

                ListControl.EndUpdate();
                ListControl.Refresh();
            }

            /// <summary>
            /// The predicate receives each item's position; for example, i =&gt; i &lt; 2 checks
            /// only the first two items. A null predicate changes nothing. Events are silenced, so
            /// no SelectedValueChanged is raised and callers must refresh any views themselves.
            /// </summary>
            public void SetItemsAsVisualizable(Predicate<int> match)
            {
                if (match == null)
                {
                    return;
                }
                ListControl.BeginUpdate();
                using (m_silencer.SilenceEvents())
                {
                    for (int i = 0; i < ListControl.Items.Count; i++)
                    {
                        SetVisualizable(i, match(i));
                    }
                }
                ListControl.EndUpdate();
            }

            public bool IsVisualizable(int index)
            {
                return ListControl.Items[index].Checked;
            }

            public void SetVisualizable(int index, bool selected)
            {
                ListControl.Items[index].Checked = selected;
            }

            /// <summary>
            /// Indexes by position in the list, not by OID.
            /// </summary>
            public IFogTimeSeries this[int index]
            {
                get { return GetAssociatedTimeSerie(ListControl.Items[index]); }
            }

            private IFogTimeSeries GetAssociatedTimeSerie(ListViewItem item)
            {
                // The cast requires items whose Tag holds an int, as CreateListRow produces.
                int oid = (int)item.Tag;
                if (m_timeSeriesDataset == null)
                {
                    return null;
                }
                return m_timeSeriesDataset.Get(oid);
            }

            private void ListControl_SelectedValueChanged(object sender, EventArgs e)
            {
                OnCurrentItemChanged();
            }

            private void ListControl_ItemChecked(object sender, ItemCheckedEventArgs e)
            {
                OnSelectedValueChanged();
            }

            /// <summary>
            /// Draws a horizontal line in the series colour through the vertical middle of the
            /// swatch cell. For example, bounds from top 20 to bottom 36 give a line at y = 28.
            /// Series without a line setting show only the background.
            /// </summary>
            private void ListControl_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
            {
                if (e.ColumnIndex != 1)
                {
                    e.DrawDefault = true;
                    return;
                }

                e.DrawBackground();
                IFogTimeSeries ts = GetAssociatedTimeSerie(e.Item);
                if (ts != null && ts.LineSetting != null)
                {
                    using (Pen p = new Pen(ts.LineSetting.Color))
                    {
                        Point from = new Point(e.Bounds.Left, (e.Bounds.Bottom + e.Bounds.Top) / 2);
                        Point to = new Point(e.Bounds.Right, (e.Bounds.Bottom + e.Bounds.Top) / 2);
                        e.Graphics.DrawLine(p, from, to);
                    }
                }
            }

            /// <summary>
            /// Both raisers fire only when the silencer allows events and there is at least one
            /// subscriber.
            /// </summary>
            protected void OnSelectedValueChanged()
            {
                if (m_silencer.AreEventsAllowed && SelectedValueChanged != null)
                {
                    SelectedValueChanged(this, EventArgs.Empty);
                }
            }

            protected void OnCurrentItemChanged()
            {
                if (m_silencer.AreEventsAllowed && CurrentItemChanged != null)
                {
                    CurrentItemChanged(this, EventArgs.Empty);
                }
            }

            public bool IsDisposed
            {
                // Also true when no ListView was ever assigned.
                get { return ListControl == null || ListControl.IsDisposed; }
            }

            /// <summary>
            /// Pairs a display text with an OID; ToString returns the text, so a list that shows
            /// the object shows its name.
            /// </summary>
            protected class ListRow
            {
                public ListRow(string text, int oid)
                {
                    Text = text;
                    OID = oid;
                }

                public string Text { get; private set; }
                public int OID { get; private set; }

                public override string ToString()
                {
                    return Text;
                }
            }
        }

        protected class ColorManagingTimeSeriesList : TimeSeriesList
        {
            private readonly IHelpFactory m_helpFactory;

            public ColorManagingTimeSeriesList(ListView list, IHelpFactory helpFactory) : base(list)
            {
                m_helpFactory = helpFactory;
            }

            /// <summary>
            /// Opens the line-setting dialog on the first selected series, modal over the list's
            /// form. On OK it stores the new setting and raises SelectedValueChanged so that
            /// viewers redraw. The list is refreshed in either case so the swatch is repainted.
            /// Nothing happens when no series is selected.
            /// </summary>
            public void UpdateTimeSerieLineSettings()
            {
                IFogTimeSeries timeseries = GetFirstSelectedTimeSerie();
                if (timeseries != null)
                {
                    LineSettingForm form = new LineSettingForm {Settings = timeseries.LineSetting};
                    form.SetHelpFactory(m_helpFactory);
                    if (form.ShowDialog(ListControl.FindForm()) == DialogResult.OK)
                    {
                        timeseries.LineSetting = form.Settings;
                        OnSelectedValueChanged();
                    }
                    ListControl.Refresh();
                }
            }
        }
    }
}
