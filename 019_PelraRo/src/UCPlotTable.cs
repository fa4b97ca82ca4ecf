/*
 * Shows one time series as an editable grid and a chart, both bound to the same
 * MessdatenBindingList, with a range selector tied to the chart. SetMessdaten is the entry point:
 * it removes the handlers from the previous series and list, wraps the new series in a fresh list,
 * binds the grid, chart and range selector, and sets the axis layout by whether the series object
 * is a rain series. Edits to the list rebind the chart, and range changes refresh the series
 * bounds, the range selector and the button states. Any PropertyChanged on the series reruns
 * SetTyp, which picks the header text, line colour and tooltip format. EnableButtons ties the
 * buttons' enabled state to whether a series is loaded and whether the list holds rows. Close
 * removes the series handler again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using C1.Chart.Interaction;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Gui.Forms;
using PelraRo.Properties;

namespace PelraRo
{
    public class UCPlotTable : UserControl
    {
        /// <summary>
        /// True wenn die Klasse die Regenbearbeitung repräsentiert
        /// </summary>
        private bool isRegen;

        /// <summary>
        /// True wenn Regenraster angezeigt wird
        /// </summary>
        public bool IsRaster { get; set; }

        #region MemberVariables

        /// <summary>
        /// The series being shown, and the object the binding list wraps; SetMessdaten replaces it
        /// together with its event subscription.
        /// </summary>
        private ZeitreiheDO m_Daten;
        /// <summary>
        /// Grid, chart and range selector all bind to this one instance, so it is replaced whenever
        /// their bindings are; it is set to null when no series is loaded and in ResetData.
        /// </summary>
        private MessdatenBindingList m_List;
        /// <summary>
        /// Largest non-null value of a rain series, found in SetMessdaten and used for the top of
        /// the Y axis; it starts from 0, so a series of only nulls or negative values gives an axis
        /// from 0 to 0.1.
        /// </summary>
        private double maxY;
        /// <summary>
        /// Ticks of the latest timestamp in a rain series, gathered in the same pass as maxY.
        /// </summary>
        private long maxX;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnUmwandlung;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSort;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button cmdCopy;
        private UCRangeSelector rangeSelector;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button btnAppend;
        /// <summary>
        /// Column 0 holds the timestamp and column 1 the value; several methods address the columns
        /// by these indexes.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDaten;
        private System.Windows.Forms.Button btnInsertClipboard;
        /// <summary>
        /// Binds each pair's Key to X and Value to Y (set in InitializeComponent), so it plots the
        /// same rows the grid shows.
        /// </summary>
        private C1.Win.Chart.FlexChart chartDaten;
        private System.Windows.Forms.Button cmdSavePichture;

        #endregion

        #region OwnProperties

        /// <summary>
        /// Liste mit Wertepaaren bezüglich Zeit und Wert
        /// </summary>
        public ZeitreiheDO Daten
        {
            get { return m_Daten; }
            // Assigning here neither moves the PropertyChanged subscription nor rebuilds List;
            // SetMessdaten does both.
            set { m_Daten = value; }
        }

        /// <summary>
        /// Liste
        /// </summary>
        public MessdatenBindingList List
        {
            get { return m_List; }
            set { m_List = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nothing in this class makes these buttons visible again. Because gridDaten_KeyDown
        /// checks cmdDelete.Visible, the Delete key stops removing rows as well.
        /// </summary>
        public void SetSimpleUI()
        {
            btnAppend.Visible = false;
            btnInsert.Visible = false;
            btnInsertClipboard.Visible = false;
            btnUmwandlung.Visible = false;
            btnSort.Visible = false;
            cmdDelete.Visible = false;
        }

        #endregion

        /// <summary>
        /// Chosen by SetTyp; it stays empty until SetTyp meets a known type and keeps its previous
        /// text when Typ matches no case.
        /// </summary>
        private string tableValueHeader = string.Empty;
        
        public UCPlotTable()
        {
            // Must run first, because every later line uses controls it creates.
            InitializeComponent();
            chartDaten.SetEvdaniaStandardChartOptions(true, true);
            btnUmwandlung.Visible = true;
            // Ties the range selector to the chart before any data is bound.
            rangeSelector.Init(chartDaten);
            // No series is loaded yet, so this takes the all-disabled path.
            EnableButtons();

            gridDaten.Columns[0].Caption = Resource.Zeitpunkt;
            gridDaten.Columns[1].Caption = Resource.Wert;
            gridDaten.Columns[0].NumberFormat = "dd/MM/yy HH:mm:ss";
            // Four decimals with digit grouping, so 1234.5 shows as 1,234.5000 under an English
            // culture.
            gridDaten.Columns[1].NumberFormat = "#,0.0000";
            chartDaten.AxisX.Title = Resource.AxisTitleZeit;
        }

        /// <summary>
        /// Schließt den Handler
        /// </summary>
        public void Close()
        {
            // Removing the handler stops later changes on the series from calling SetTyp on this
            // control.
            if (Daten != null)
            {
                Daten.PropertyChanged -= Daten_PropertyChanged;
            }
        }

        /// <summary>
        /// With no series, every button here and the range selector are disabled. With a series,
        /// insert, append, paste and save-image are enabled, while delete, copy, sort and the range
        /// selector also need at least one row. Reads List whenever Daten is set, so it relies on
        /// the two being paired as SetMessdaten pairs them.
        /// </summary>
        public void EnableButtons()
        {
            var enabled = Daten != null;
            btnInsert.Enabled = enabled;
            btnAppend.Enabled = enabled;
            btnInsertClipboard.Enabled = cmdSavePichture.Enabled = enabled;
            if (enabled)
            {
                rangeSelector.Enabled = cmdDelete.Enabled = List.Count > 0;
                cmdCopy.Enabled = btnSort.Enabled = List.Count > 0;
            }
            else
            {
                rangeSelector.Enabled = cmdDelete.Enabled = false;
                cmdCopy.Enabled = btnSort.Enabled = false;
            }
            // The && short-circuits, so Daten.Typ is only read when a series exists; rain series
            // (Regenreihe) never get the conversion button.
            btnUmwandlung.Enabled = enabled && Daten.Typ != EZeitreihe.Regenreihe;
        }


        /// <summary>
        /// Leaves copy, save-image, the range selector and conversion as they are; a later
        /// EnableButtons call enables the editing buttons again.
        /// </summary>
        public void DiasbleButtonsForZellenUntersuchen()
        {
            btnSort.Enabled = false;
            btnInsert.Enabled = false;
            btnAppend.Enabled = false;
            cmdDelete.Enabled = false;
            btnInsertClipboard.Enabled = false;
        }

        /// <summary>
        /// SetTyp writes both captions, so any PropertyChanged on the series afterwards replaces
        /// these labels.
        /// </summary>
        public void SetKumuliertBeschriftung()
        {
            chartDaten.AxisY.Title = Resource.KumulierteRegenhoehe;
            gridDaten.Columns[1].Caption = Resource.KumulierteRegenhoehe;
        }

        /// <summary>
        /// Setzt die anzuzeigenden Messdaten
        /// </summary>
        public void SetMessdaten(ZeitreiheDO messdaten, bool isRaster = false)
        {
            // Stored for SetTyp, which this method does not call itself.
            IsRaster = isRaster;
            
            // Handlers come off the old series and list before they are replaced, so events from
            // an earlier series no longer reach this control.
            if (Daten != null)
            {
                Daten.PropertyChanged -= Daten_PropertyChanged;
            }

            if (List != null)
            {
                List.ListChanged -= List_OnListChanged;
                List.RangeChanged -= List_OnRangeChanged;
            }

            Daten = messdaten;
            // Decided by the object's runtime type, not by Daten.Typ; SetTyp uses it to choose the
            // step-bar layout.
            isRegen = messdaten is RegenreiheDO;

            if (Daten != null)
            {
                Daten.PropertyChanged += Daten_PropertyChanged;

                // A series without rows gets an empty list, so the binding list and the loop below
                // have something to enumerate.
                if (Daten.Datenreihe == null)
                {
                    Daten.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                }

                // A new list on every call, hooked up before the grid, chart and range selector
                // are pointed at it.
                List = new MessdatenBindingList(Daten);
                List.ListChanged += List_OnListChanged;
                List.RangeChanged += List_OnRangeChanged;

                gridDaten.SetDataBinding(List, null, true);
                chartDaten.DataSource = List;

                if (isRegen)
                {
                    maxY = 0;
                    maxX = 0;

                    // Null values compare as false and are skipped; for values 2.0, null and 5.5
                    // the loop ends with maxY = 5.5, giving a Y axis from 0 to 5.6.
                    foreach (EvdaniaKeyValuePair<DateTime, double?> mw in messdaten.Datenreihe)
                    {
                        if (mw.Value > maxY && mw.Value != null)
                        {
                            maxY = mw.Value.Value;
                        }
                        if (mw.Key.Ticks > maxX)
                        {
                            maxX = mw.Key.Ticks;
                        }
                    }

                    chartDaten.AxisY.Min = 0;
                    chartDaten.AxisY.Max = maxY + 0.1;
                    UpdateGrenzen(messdaten);
                }
                else
                {
                    // Undoes the rain layout SetTyp may have applied to an earlier series; NaN
                    // limits return the Y range to automatic scaling.
                    chartDaten.AxisY.Reversed = false;
                    chartDaten.ChartType = C1.Chart.ChartType.Scatter;
                    chartDaten.AxisX.Position = C1.Chart.Position.Bottom;
                    chartDaten.AxisY.Min = double.NaN;
                    chartDaten.AxisY.Max = double.NaN;
                }

                // The range selector is bound once the new list exists, and ClearFilter then shows
                // all of its rows.
                rangeSelector.BindData(List);
                List.ClearFilter();
            }
            else
            {
                // With no series, grid and chart are unbound and List is dropped, so EnableButtons
                // below takes its all-disabled path.
                gridDaten.SetDataBinding(null, null, true);
                chartDaten.DataSource = null;
                List = null;
            }

            EnableButtons();
        }

        /// <summary>
        /// Setzt die anzuzeigenden Messdaten zurück
        /// </summary>
        public void ResetData()
        {
            // Unlike SetMessdaten(null), this keeps Daten and its handler, and sets the controls
            // directly instead of going through EnableButtons.
            gridDaten.SetDataBinding(null, null, true);
            chartDaten.DataSource = null;
            List = null;
            cmdSavePichture.Enabled = false;
            cmdCopy.Enabled = false;
            // Paired with DisableAnzeigeFiltern(false) in EnableZellenUntersuchenButtons, which
            // turns the filter back on together with copy and save-image.
            rangeSelector.DisableAnzeigeFiltern(true);
        }

        public void EnableZellenUntersuchenButtons()
        {
            cmdSavePichture.Enabled = true;
            cmdCopy.Enabled = true;
            rangeSelector.DisableAnzeigeFiltern(false);
        }

        private void UpdateGrenzen(ZeitreiheDO messdaten)
        {
            // The argument must not be null.
            messdaten.AktualisiereGrenzen();
        }

        /// <summary>
        /// Bounds are recomputed before the range selector refreshes, and the buttons come last
        /// because the range change may have left the list empty.
        /// </summary>
        private void List_OnRangeChanged(object sender, EventArgs eventArgs)
        {
            Daten.AktualisiereGrenzen();
            rangeSelector.RangeChanged();
            EnableButtons(); // Aktualisieren, im Fall das nun keine Daten in der Liste sind
        }

        private void List_OnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            // Keeps the chart in step with rows added, removed or edited through the list.
            chartDaten.Rebind();
        }

        /// <summary>
        /// Setzt den anzuzeigenden Typ
        /// </summary>
        public void SetTyp()
        {
            if (Daten == null)
            {
                return;
            }

            // Each case sets the header text, line colour and tooltip number format; a Typ with no
            // case leaves all three unchanged.
            switch (Daten.Typ)
            {
                case EZeitreihe.Zufluss:
                    tableValueHeader = Resource.ZuflussWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Green;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Durchfluss:
                    tableValueHeader = Resource.DurchflussWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.LightGreen;
                    chartDaten.ToolTip.Content = "{value:0.0000}";
                    break;
                case EZeitreihe.Wasserstand:
                    tableValueHeader = Resource.WasserstandWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Blue;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Regenreihe:
                    // A series typed Regenreihe whose object is not a RegenreiheDO only gets the
                    // line colours, not the bar layout.
                    if (isRegen)
                    {
                        tableValueHeader = Resource.RegenreiheWert;
                        chartDaten.Series[0].Style.StrokeColor = Color.Black;
                        chartDaten.Series[0].Style.FillColor = Color.Red;
                        chartDaten.ToolTip.Content = "{x:dd.MM.yy HH:mm}: {y:0.00}";
                        chartDaten.AxisY.Reversed = true;
                        // StepBar with a reversed Y axis and the X axis on top draws the rain
                        // amounts as bars hanging down from the top edge.
                        chartDaten.ChartType = C1.Chart.ChartType.StepBar;
                        chartDaten.AxisX.Position = C1.Chart.Position.Top;
                    }
                    else
                    {
                        tableValueHeader = Resource.RegenreiheWert;
                        chartDaten.Series[0].Style.StrokeColor = Color.Red;
                        chartDaten.ToolTip.Content = "{value:0.00}";
                    }
                    break;
                case EZeitreihe.Regenvorhersage:
                    tableValueHeader = Resource.RegenvorhersageWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Red;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Temperatur:
                    tableValueHeader = Resource.TemperaturWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkTurquoise;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
                case EZeitreihe.SteuerungHoeheAbsolut:
                    // For this header, EvdaniaSystem must be an ExtranSystem to supply the height
                    // reference text.
                    tableValueHeader = string.Format(Resource.SteuerungHoeheAbsolutEinheit, (Daten.EvdaniaSystem as ExtranSystem).HoehenbezugssystemDisplay);
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkMagenta;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
                case EZeitreihe.SteuerungHoeheRelativ:
                    tableValueHeader = Resource.SteuerungHoeheRelativEinheit;
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkOliveGreen;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
            }
            // Applied after the switch, so a raster display always gets this header and a red line
            // whatever the Typ.
            if (IsRaster)
            {
                tableValueHeader = Resource.RegenRasterHoehe;
                chartDaten.Series[0].Style.StrokeColor = Color.Red;
            }
            // Guards against indexing column 1 while the grid has fewer than two columns.
            if(gridDaten.Columns.Count > 1)
            {
                gridDaten.Columns[0].Caption = Resource.Zeitpunkt;
                gridDaten.Columns[1].Caption = tableValueHeader;
            }
            chartDaten.AxisY.Title = tableValueHeader;
        }

        void Daten_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the series, not only a type change, reapplies the type
            // styling.
            SetTyp();
        }

        private void cmdSavePicture_Click(object sender, EventArgs e)
        {
            // Saves the chart at its current on-screen size.
            chartDaten.SaveImage(chartDaten.Width, chartDaten.Height);
        }

        #region Grid

        /// <summary>
        /// Fügt die im Clipboard befindlichen Zeitreihendaten in die Gridansicht ein
        /// </summary>
        private void InsertFromClipboard()
        {
            // Only text on the clipboard is offered, and only after the user confirms.
            if (Clipboard.ContainsText(TextDataFormat.Text))
            {
                if (MessageBox.Show(Resource.InsertFromClipboardMessdaten, Resource.Insert, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string err;
                    using (new WaitCursorHelper())
                    {
                        // The second argument is true only for Wasserstand and Durchfluss series.
                        err = ZeitreiheGridHelper.InsertFromClipboard(List, Daten.Typ == EZeitreihe.Wasserstand || Daten.Typ == EZeitreihe.Durchfluss);
                    }
                    // An empty or null string means success; the success message reports
                    // List.Count, the number of rows in the list after pasting.
                    if (!string.IsNullOrEmpty(err))
                        MessageBox.Show(err);
                    else
                        MessageBox.Show(string.Format(Resource.InsertUebernommenMessdaten, List.Count));

                    // Bounds and the range selector are refreshed only when the list holds rows.
                    if (List.Count > 0)
                    {
                        Daten.AktualisiereGrenzen();
                        rangeSelector.BindData(List);
                        List.ClearFilter();
                    }
                }
            }
        }

        private void btnInsertClipboard_Click(object sender, EventArgs e)
        {
            InsertFromClipboard();
        }

        private void btnAppend_Click(object sender, EventArgs e)
        {
            if (List != null)
            {
                List.AppendNew();
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Selected row indexes go into a set and are removed in one call; the selection is
            // cleared afterwards because those indexes no longer match the rows.
            if (gridDaten.SelectedRows.Count > 0)
            {
                HashSet<int> selRows = new HashSet<int>();
                foreach (int index in gridDaten.SelectedRows)
                {
                    selRows.Add(index);
                }
                List.RemoveRange(selRows);
                gridDaten.SelectedRows.Clear();
            }
        }

        private void cmdCopy_Click(object sender, EventArgs e)
        {
            SaveTableToClipboard();
        }

        /// <summary>
        /// Speichert die Tabellenansicht in die Zwischenablage
        /// </summary>
        public void SaveTableToClipboard()
        {
            // The captions of the grid's two columns become the headers of the copied text; with
            // no columns, empty headers are passed.
            if (gridDaten.Columns.Count < 1)
                ZeitreiheGridHelper.SaveToClipboard(List, string.Empty, string.Empty);
            else
                ZeitreiheGridHelper.SaveToClipboard(List, gridDaten.Columns[0].Caption, gridDaten.Columns[1].Caption);
        }

        #endregion

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (List != null)
            {
                List.InsertNew();
            }
        }

        private void gridDaten_AfterUpdate(object sender, EventArgs e)
        {
            // Rebinds the chart after a grid row is committed.
            chartDaten.Rebind();
        }

        private void btnSort_Click(object sender, EventArgs e)
        {
            if (Daten != null)
            {
                // Sorts the underlying rows in place by timestamp; List.Sort is not stable, so
                // rows with equal timestamps may swap.
                Daten.Datenreihe.Sort(((a, b) => a.Key.CompareTo(b.Key)));
                Daten.AktualisiereGrenzen();
                // Rebuilds the binding list and rebinds grid, chart and range selector to the new
                // order; the default argument also sets IsRaster back to false.
                SetMessdaten(Daten);
            }
        }

        /// <summary>
        /// Lädt den ausgewählten Knoten oder die ausgewählte Kante in das Element-Eigenschaftsfeld im Zeitreihenmanager
        /// </summary>
        private void btnSelectElement_Click(object sender, EventArgs e)
        {
            // Needs both a series and a network view selection source.
            if (Daten != null && NetzansichtSelectedNodeAndLink != null)
            {
                if (Daten.Typ == EZeitreihe.Wasserstand || Daten.Typ == EZeitreihe.Durchfluss)
                {
                    // Casts the series to MessdatenDO for Wasserstand and Durchfluss series.
                    MessdatenDO messdaten = Daten as MessdatenDO;
                    // Cleared first, so the reference stays null unless exactly one suitable
                    // element is selected.
                    messdaten.ElementRef = null;
                    if (NetzansichtSelectedNodeAndLink is INetzansichtOwner cNetzansichtOwner)
                    {
                        // A water-level series takes a single selected node, and a flow series a
                        // single selected link (KanteDO).
                        if (Daten.Typ == EZeitreihe.Wasserstand)
                        {
                            if (cNetzansichtOwner.IsSingleNodeSelected)
                            {
                                messdaten.ElementRef = (ElementDO)cNetzansichtOwner.GetSelectedNode();
                            }                            
                        }
                        else
                        {
                            if (cNetzansichtOwner.IsSingleLinkSelected<KanteDO>())
                            {
                                messdaten.ElementRef = (ElementDO)cNetzansichtOwner.GetSelectedLink();
                            }
                        }
                    }
                    else
                    {
                        // Without an INetzansichtOwner, only the element name is stored, and an
                        // empty name leaves Element unchanged.
                        string name = Daten.Typ == EZeitreihe.Wasserstand ? NetzansichtSelectedNodeAndLink.GetSelectedNodeName() : NetzansichtSelectedNodeAndLink.GetSelectedLinkName();
                        if (!string.IsNullOrEmpty(name))
                        {
                            messdaten.Element = name;
                        }
                    }                  
                }
            }
        }

        private void btnUmwandlung_Click(object sender, EventArgs e)
        {
            // Ends any active cell edit in the grid before the dialog works on the same series.
            gridDaten.EditActive = false;
            FrmUmwandlung frmUmwandlung = new FrmUmwandlung { Messdaten = Daten as MessdatenDO };
            frmUmwandlung.ShowDialog();
            // Rebuilds list and bindings after the dialog may have changed the series; IsRaster
            // returns to false here too.
            SetMessdaten(Daten);
        }

        #region Methoden

        private void btnDiagrammoptionen_Click(object sender, EventArgs e)
        {
        }

        private void gridDaten_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (Daten != null)
            {
                // Marks the series as modified before its bounds are recomputed.
                Daten.SetModified();
            }
            UpdateGrenzen(Daten);
        }

        private void gridDaten_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && cmdDelete.Visible && cmdDelete.Enabled)
            {
                // The Delete key takes the same path as the delete button, but only while that
                // button is shown and enabled.
                cmdDelete_Click(null, null);
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            // Does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Source of the selection read by btnSelectElement_Click.
        /// </summary>
        public INetzansichtSelectedNodeAndLink NetzansichtSelectedNodeAndLink { get; set; }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so it is disposed along with the control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPlotTable));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            btnUmwandlung = new System.Windows.Forms.Button();
            btnSort = new System.Windows.Forms.Button();
            btnInsert = new System.Windows.Forms.Button();
            cmdCopy = new System.Windows.Forms.Button();
            cmdDelete = new System.Windows.Forms.Button();
            btnAppend = new System.Windows.Forms.Button();
            gridDaten = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            btnInsertClipboard = new System.Windows.Forms.Button();
            chartDaten = new C1.Win.Chart.FlexChart();
            cmdSavePichture = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            rangeSelector = new UCRangeSelector();
            ((System.ComponentModel.ISupportInitialize)gridDaten).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chartDaten).BeginInit();
            SuspendLayout();
            // 
            // btnUmwandlung
            // 
            resources.ApplyResources(btnUmwandlung, "btnUmwandlung");
            btnUmwandlung.Name = "btnUmwandlung";
            toolTip1.SetToolTip(btnUmwandlung, resources.GetString("btnUmwandlung.ToolTip"));
            btnUmwandlung.UseVisualStyleBackColor = true;
            btnUmwandlung.Click += btnUmwandlung_Click;
            // 
            // btnSort
            // 
            resources.ApplyResources(btnSort, "btnSort");
            btnSort.Name = "btnSort";
            toolTip1.SetToolTip(btnSort, resources.GetString("btnSort.ToolTip"));
            btnSort.UseVisualStyleBackColor = true;
            btnSort.Click += btnSort_Click;
            // 
            // btnInsert
            // 
            resources.ApplyResources(btnInsert, "btnInsert");
            btnInsert.Name = "btnInsert";
            toolTip1.SetToolTip(btnInsert, resources.GetString("btnInsert.ToolTip"));
            btnInsert.UseVisualStyleBackColor = true;
            btnInsert.Click += btnInsert_Click;
            // 
            // cmdCopy
            // 
            resources.ApplyResources(cmdCopy, "cmdCopy");
            cmdCopy.Name = "cmdCopy";
            toolTip1.SetToolTip(cmdCopy, resources.GetString("cmdCopy.ToolTip"));
            cmdCopy.UseVisualStyleBackColor = true;
            cmdCopy.Click += cmdCopy_Click;
            // 
            // cmdDelete
            // 
            resources.ApplyResources(cmdDelete, "cmdDelete");
            cmdDelete.Name = "cmdDelete";
            toolTip1.SetToolTip(cmdDelete, resources.GetString("cmdDelete.ToolTip"));
            cmdDelete.UseVisualStyleBackColor = true;
            cmdDelete.Click += cmdDelete_Click;
            // 
            // btnAppend
            // 
            resources.ApplyResources(btnAppend, "btnAppend");
            btnAppend.Name = "btnAppend";
            toolTip1.SetToolTip(btnAppend, resources.GetString("btnAppend.ToolTip"));
            btnAppend.UseVisualStyleBackColor = true;
            btnAppend.Click += btnAppend_Click;
            // 
            // gridDaten
            // 
            resources.ApplyResources(gridDaten, "gridDaten");
            gridDaten.Images.Add((System.Drawing.Image)resources.GetObject("gridDaten.Images"));
            gridDaten.Name = "gridDaten";
            gridDaten.PreviewInfo.AllowSizing = (bool)resources.GetObject("gridDaten.PreviewInfo.AllowSizing");
            gridDaten.PreviewInfo.Caption = resources.GetString("gridDaten.PreviewInfo.Caption");
            gridDaten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            gridDaten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            gridDaten.PreviewInfo.ToolBars = (bool)resources.GetObject("gridDaten.PreviewInfo.ToolBars");
            gridDaten.PreviewInfo.UIStrings.Content = (string[])resources.GetObject("gridDaten.PreviewInfo.UIStrings.Content");
            gridDaten.PreviewInfo.ZoomFactor = 75D;
            gridDaten.PrintInfo.MaxRowHeight = (int)resources.GetObject("gridDaten.PrintInfo.MaxRowHeight");
            gridDaten.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            gridDaten.PrintInfo.MeasurementPrinterName = null;
            gridDaten.PrintInfo.OneFormPerPage = (bool)resources.GetObject("gridDaten.PrintInfo.OneFormPerPage");
            gridDaten.PrintInfo.OwnerDrawPageFooter = (bool)resources.GetObject("gridDaten.PrintInfo.OwnerDrawPageFooter");
            gridDaten.PrintInfo.OwnerDrawPageHeader = (bool)resources.GetObject("gridDaten.PrintInfo.OwnerDrawPageHeader");
            gridDaten.PrintInfo.PageFooter = resources.GetString("gridDaten.PrintInfo.PageFooter");
            gridDaten.PrintInfo.PageFooterHeight = (int)resources.GetObject("gridDaten.PrintInfo.PageFooterHeight");
            gridDaten.PrintInfo.PageHeader = resources.GetString("gridDaten.PrintInfo.PageHeader");
            gridDaten.PrintInfo.PageHeaderHeight = (int)resources.GetObject("gridDaten.PrintInfo.PageHeaderHeight");
            gridDaten.PrintInfo.PrintHorizontalSplits = (bool)resources.GetObject("gridDaten.PrintInfo.PrintHorizontalSplits");
            gridDaten.PrintInfo.ProgressCaption = resources.GetString("gridDaten.PrintInfo.ProgressCaption");
            gridDaten.PrintInfo.RepeatColumnFooters = (bool)resources.GetObject("gridDaten.PrintInfo.RepeatColumnFooters");
            gridDaten.PrintInfo.RepeatColumnHeaders = (bool)resources.GetObject("gridDaten.PrintInfo.RepeatColumnHeaders");
            gridDaten.PrintInfo.RepeatGridHeader = (bool)resources.GetObject("gridDaten.PrintInfo.RepeatGridHeader");
            gridDaten.PrintInfo.RepeatSplitHeaders = (bool)resources.GetObject("gridDaten.PrintInfo.RepeatSplitHeaders");
            gridDaten.PrintInfo.ShowOptionsDialog = (bool)resources.GetObject("gridDaten.PrintInfo.ShowOptionsDialog");
            gridDaten.PrintInfo.ShowProgressForm = (bool)resources.GetObject("gridDaten.PrintInfo.ShowProgressForm");
            gridDaten.PrintInfo.ShowSelection = (bool)resources.GetObject("gridDaten.PrintInfo.ShowSelection");
            gridDaten.PrintInfo.UseGridColors = (bool)resources.GetObject("gridDaten.PrintInfo.UseGridColors");
            gridDaten.RowDivider.Color = (System.Drawing.Color)resources.GetObject("gridDaten.RowDivider.Color");
            gridDaten.RowDivider.Style = (C1.Win.C1TrueDBGrid.LineStyleEnum)resources.GetObject("gridDaten.RowDivider.Style");
            toolTip1.SetToolTip(gridDaten, resources.GetString("gridDaten.ToolTip"));
            gridDaten.AfterColUpdate += gridDaten_AfterColUpdate;
            gridDaten.AfterUpdate += gridDaten_AfterUpdate;
            gridDaten.KeyDown += gridDaten_KeyDown;
            gridDaten.PropBag = resources.GetString("gridDaten.PropBag");
            // 
            // btnInsertClipboard
            // 
            resources.ApplyResources(btnInsertClipboard, "btnInsertClipboard");
            btnInsertClipboard.Name = "btnInsertClipboard";
            toolTip1.SetToolTip(btnInsertClipboard, resources.GetString("btnInsertClipboard.ToolTip"));
            btnInsertClipboard.UseVisualStyleBackColor = true;
            btnInsertClipboard.Click += btnInsertClipboard_Click;
            // 
            // chartDaten
            // 
            resources.ApplyResources(chartDaten, "chartDaten");
            chartDaten.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
            chartDaten.AnimationLoad.Duration = 400;
            chartDaten.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            chartDaten.AnimationLoad.Type = C1.Chart.AnimationType.All;
            chartDaten.AnimationSettings = C1.Chart.AnimationSettings.None;
            chartDaten.AnimationUpdate.Duration = 400;
            chartDaten.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            chartDaten.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            chartDaten.AxisX.AxisLine = true;
            chartDaten.AxisX.Chart = chartDaten;
            chartDaten.AxisX.DataSource = null;
            chartDaten.AxisX.Formatter = null;
            chartDaten.AxisX.GroupProvider = null;
            chartDaten.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            chartDaten.AxisX.GroupStyle.VerticalText = false;
            chartDaten.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
            chartDaten.AxisX.GroupVisibilityLevel = 0;
            chartDaten.AxisX.MajorGridStyle.VerticalText = false;
            chartDaten.AxisX.MinorGridStyle.VerticalText = false;
            chartDaten.AxisX.PlotAreaName = null;
            chartDaten.AxisX.Position = C1.Chart.Position.Bottom;
            chartDaten.AxisX.Style.StrokeColor = System.Drawing.Color.Black;
            chartDaten.AxisX.Style.VerticalText = false;
            chartDaten.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            chartDaten.AxisX.Title = "Zeit";
            chartDaten.AxisX.TitleStyle.VerticalText = false;
            chartDaten.AxisY.AxisLine = false;
            chartDaten.AxisY.Chart = chartDaten;
            chartDaten.AxisY.DataSource = null;
            chartDaten.AxisY.Formatter = null;
            chartDaten.AxisY.GroupProvider = null;
            chartDaten.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            chartDaten.AxisY.GroupStyle.VerticalText = false;
            chartDaten.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
            chartDaten.AxisY.GroupVisibilityLevel = 0;
            chartDaten.AxisY.MajorGrid = true;
            chartDaten.AxisY.MajorGridStyle.VerticalText = false;
            chartDaten.AxisY.MajorTickMarks = C1.Chart.TickMark.None;
            chartDaten.AxisY.MinorGridStyle.VerticalText = false;
            chartDaten.AxisY.PlotAreaName = null;
            chartDaten.AxisY.Position = C1.Chart.Position.None;
            chartDaten.AxisY.Style.VerticalText = false;
            chartDaten.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            chartDaten.AxisY.TitleStyle.VerticalText = false;
            chartDaten.BackColor = System.Drawing.SystemColors.Control;
            chartDaten.Binding = "Value";
            chartDaten.BindingX = "Key";
            chartDaten.ChartType = C1.Chart.ChartType.Scatter;
            chartDaten.DataLabel.Angle = 0;
            chartDaten.DataLabel.Border = false;
            chartDaten.DataLabel.BorderStyle.VerticalText = false;
            chartDaten.DataLabel.ConnectingLine = false;
            chartDaten.DataLabel.Content = null;
            chartDaten.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
            chartDaten.DataLabel.MaxAutoLabels = 100;
            chartDaten.DataLabel.MaxLines = 0;
            chartDaten.DataLabel.MaxWidth = 0;
            chartDaten.DataLabel.Offset = 0;
            chartDaten.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
            chartDaten.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
            chartDaten.DataLabel.Position = C1.Chart.LabelPosition.None;
            chartDaten.DataLabel.Style.VerticalText = false;
            chartDaten.Legend.ItemMaxWidth = 0;
            chartDaten.Legend.Orientation = C1.Chart.Orientation.Auto;
            chartDaten.Legend.Position = C1.Chart.Position.Auto;
            chartDaten.Legend.Reversed = false;
            chartDaten.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            chartDaten.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            chartDaten.Legend.Title = null;
            chartDaten.Name = "chartDaten";
            elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize1.Value = 70D;
            chartDaten.Options.ClusterSize = elementSize1;
            chartDaten.PlotMargin = new System.Windows.Forms.Padding(0);
            chartDaten.PlotStyle.VerticalText = false;
            chartDaten.SelectedSeries = null;
            chartDaten.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            chartDaten.SelectionStyle.VerticalText = false;
            series1.DataLabel = null;
            series1.Name = "Series 1";
            series1.StackingGroup = -1;
            series1.Style.VerticalText = false;
            series1.SymbolSize = 0;
            series1.SymbolStyle.VerticalText = false;
            series1.Tooltip = null;
            chartDaten.Series.Add(series1);
            chartDaten.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            chartDaten.ToolTip.Content = "{value:0.0000}";
            toolTip1.SetToolTip(chartDaten, resources.GetString("chartDaten.ToolTip"));
            // 
            // cmdSavePichture
            // 
            resources.ApplyResources(cmdSavePichture, "cmdSavePichture");
            cmdSavePichture.Name = "cmdSavePichture";
            cmdSavePichture.Tag = "DoSetEnable";
            toolTip1.SetToolTip(cmdSavePichture, resources.GetString("cmdSavePichture.ToolTip"));
            cmdSavePichture.UseVisualStyleBackColor = true;
            cmdSavePichture.Click += cmdSavePicture_Click;
            // 
            // rangeSelector
            // 
            resources.ApplyResources(rangeSelector, "rangeSelector");
            rangeSelector.Name = "rangeSelector";
            toolTip1.SetToolTip(rangeSelector, resources.GetString("rangeSelector.ToolTip"));
            // 
            // UCPlotTable
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(btnUmwandlung);
            Controls.Add(btnSort);
            Controls.Add(btnInsert);
            Controls.Add(cmdCopy);
            Controls.Add(rangeSelector);
            Controls.Add(cmdDelete);
            Controls.Add(btnAppend);
            Controls.Add(gridDaten);
            Controls.Add(btnInsertClipboard);
            Controls.Add(chartDaten);
            Controls.Add(cmdSavePichture);
            Name = "UCPlotTable";
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)gridDaten).EndInit();
            ((System.ComponentModel.ISupportInitialize)chartDaten).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
