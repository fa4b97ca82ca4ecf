/*
 * Manages up to two single-cursor objects on one chart, created on first use, and passes activity
 * between them so that adding, toggling or removing one changes which one responds to input. Axis
 * range changes from the wrapper are pushed to both cursors, and key events are forwarded to both,
 * each acting only if on and active. Every cursor move reports both current times to the
 * status-label object. While a cursor is shown the chart uses a fixed-pitch font, and the earlier
 * font returns once both are off. A second class builds the tool-strip drop-down and labels that
 * drive these operations and keeps the chosen text position.
 */
using C1.Win.Chart;
using C1.Win.Chart.Interaction;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Cursor kann auf einen Minumumwert/Maximumwert gesetzt werden.
    /// Auswahl der Textanzeige ob links, rechts, zentriert
    /// </summary>
    internal class UCShowGraph_Cursors
    {
        /// <summary>
        /// Stores the flag and passes it to any cursors that already exist; NewCursor copies it
        /// into cursors created later.
        /// </summary>
        public bool IsGips
        {
            get { return isGips; }
            set
            {
                isGips = value;
                if (_showGraphCursor != null)
                    _showGraphCursor.IsGips = value;
                if (_showGraphCursor2 != null)
                    _showGraphCursor2.IsGips = value;
            }
        }
        private bool isGips;
        private ChartWrapperWithScalingEvents _chartWrapperWithScalingEvents;



        private FlexChart _chart;
        private DateTime _min;
        private DateTime _max;
        /// <summary>
        /// The range given at construction, used again whenever an axis bound reads NaN.
        /// </summary>
        private DateTime _initialMin;
        private DateTime _initialMax;
        private Series _series;
        private IUCShowGraph_CursorsStatusLabels _cursorsStatusLabels;

        Dictionary<Series, UcShowGraph_Tag> _tags;

        /// <summary>
        /// Cursor 1 (index 0) and cursor 2 (index 1). Both stay null until AddCursor creates them.
        /// </summary>
        UCShowGraph_Cursor _showGraphCursor;
        UCShowGraph_Cursor _showGraphCursor2;

        KeyEventArgs keyEventArgs;
        Timer _keyTimer;

        /// <summary>
        /// Both axis events share one handler, so a change to either bound re-reads both.
        /// </summary>
        internal UCShowGraph_Cursors(ChartWrapperWithScalingEvents chartWrapperWithScalingEvents, Dictionary<Series, UcShowGraph_Tag> tags, DateTime min, DateTime max, IUCShowGraph_CursorsStatusLabels cursorStatusLabels)
        {
            _chart = chartWrapperWithScalingEvents.Chart;
            _initialMin = _min = min;
            _initialMax = _max = max;
            _tags = tags;
            IsGips = isGips;
            _cursorsStatusLabels = cursorStatusLabels;

            _chartWrapperWithScalingEvents = chartWrapperWithScalingEvents;
            _chartWrapperWithScalingEvents.AxisXMinChanged += _chartWrapperWithScalingEvents_AxisXMinMaxChanged;
            _chartWrapperWithScalingEvents.AxisXMaxChanged += _chartWrapperWithScalingEvents_AxisXMinMaxChanged;
        }


        /// <summary>
        /// Reads both X axis bounds as OLE Automation dates, falling back to the construction range
        /// for any bound that is NaN. It then passes the pair to each cursor, which places itself
        /// again if it is on.
        /// </summary>
        private void _chartWrapperWithScalingEvents_AxisXMinMaxChanged(object sender, EventArgs e)
        {
            if(!double.IsNaN(_chart.AxisX.Min))
                _min = DateTime.FromOADate(_chart.AxisX.Min);
            else
                _min = _initialMin;

            if (!double.IsNaN(_chart.AxisX.Max))
                _max = DateTime.FromOADate(_chart.AxisX.Max);
            else
                _max = _initialMax;

            _showGraphCursor?.SetMinMax(_min, _max);
            _showGraphCursor2?.SetMinMax(_min, _max);
        }


        /// <summary>
        /// The chart's font from before the first cursor appeared. It is captured only once, so
        /// later calls do not save the replacement font over it.
        /// </summary>
        Font _oldFont;
        private void SetFont()
        {
            if (_oldFont == null)
                _oldFont = _chart.Font;

            // Each call creates and sets a new 8.25-point Courier New font.
            var font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

            _chart.Font = font;
        }
        /// <summary>
        /// Does nothing if no cursor was ever created, because the font was never saved.
        /// </summary>
        private void SetOldFont()
        {
            if (_oldFont != null)
                _chart.Font = _oldFont;
        }

        /// <summary>
        /// No status-label object is passed, so the single cursor builds no text of its own. The
        /// combined labels come from _showGraphCursor_CursorPositionChanged, which both cursors
        /// share.
        /// </summary>
        private UCShowGraph_Cursor NewCursor()
        {
            var showGraphCursor = new UCShowGraph_Cursor(_chart, _tags, _min, _max, null) { IsGips = IsGips };
            showGraphCursor.CursorPositionChanged += _showGraphCursor_CursorPositionChanged;
            SetFont();
            return showGraphCursor;
        }
       
        /// <summary>
        /// Each existing cursor builds its series only if it is on.
        /// </summary>
        internal void AddCursorSeriesForSaving()
        {
            _showGraphCursor?.AddCursorSerieForSaving();
            _showGraphCursor2?.AddCursorSerieForSaving();
        }
        internal void RemoveCursorSeries()
        {
            _showGraphCursor?.RemoveCursorSerie();
            _showGraphCursor2?.RemoveCursorSerie();
        }

        /// <summary>
        /// Turning off one cursor hands activity to the other if that one is still on, then
        /// refreshes. When neither is on, RefreshCursors clears the header and restores the font.
        /// Values other than 0 and 1 remove nothing but still refresh.
        /// </summary>
        internal void RemoveCursor(int no)
        {
            if (no == 0)
            {
                _showGraphCursor?.RemoveCursor();
                if (_showGraphCursor2?.On == true)
                    _showGraphCursor2.Active = true;
            }
            if (no == 1)
            {
                _showGraphCursor2?.RemoveCursor();
                if (_showGraphCursor?.On == true)
                    _showGraphCursor.Active = true;
            }
            RefreshCursors();
        }
        /// <summary>
        /// With both cursors off, the header text is cleared and the font restored. Otherwise each
        /// cursor is placed again, optionally taking the scrollbar's range. The chart is
        /// invalidated in either case.
        /// </summary>
        internal void RefreshCursors(C1.Win.Chart.Interaction.AxisScrollbar scrollbar = null)
        {
            if (_showGraphCursor?.On != true && _showGraphCursor2?.On != true)
            {
                _chart.Header.Content = "";
                SetOldFont();
            }
            else
            {
                _showGraphCursor?.RefreshCursor(scrollbar);
                _showGraphCursor2?.RefreshCursor(scrollbar);
            }
            _chart.Invalidate();
        }
        /// <summary>
        /// Creates the chosen cursor on first use, places it at the range middle with the given
        /// activity, and gives the other existing cursor the opposite activity. Example:
        /// AddCursor(1, true) while cursor 1 is shown makes cursor 2 active and cursor 1 inactive.
        /// </summary>
        internal void AddCursor(int no, bool active)
        {
            if(no==0)
            {
                if (_showGraphCursor == null)
                    _showGraphCursor = NewCursor();
                _showGraphCursor?.AddCursor(active);
                if (_showGraphCursor2!=null)
                    _showGraphCursor2.Active = !active;
            }
            if(no==1)
            {
                if (_showGraphCursor2 == null)
                    _showGraphCursor2 = NewCursor();
                _showGraphCursor2.AddCursor(active);
                if (_showGraphCursor!=null)
                    _showGraphCursor.Active = !active;
            }
        }
        /// <summary>
        /// Runs after either cursor moves. A cursor that is off contributes null, so the labels
        /// receive one or two times.
        /// </summary>
        private void _showGraphCursor_CursorPositionChanged(object sender, EventArgs e)
        {
            DateTime? cs1 = null; DateTime? cs2 = null;
            if (_showGraphCursor?.On==true)
                cs1 = _showGraphCursor.DateTimeCurrent;
            if (_showGraphCursor2?.On == true)
                cs2 = _showGraphCursor2.DateTimeCurrent;
            _cursorsStatusLabels?.SetCursorStatusLabels(cs1, cs2);
        }




        //Ab hier Tastatur
        #region Tastatur

        /// <summary>
        /// Schiebt den Cursor ohne Dialog hin und her. Muss außerhalb des Charts definiert werden, damit die Referenz nicht verloren geht.
        /// 
        /// Mit Alt oder Shift wird der Cursor sekündlich oder 10-minütlich verschoben.
        /// </summary>
        public void _chart_KeyUp(object sender, KeyEventArgs e)
        {
            _showGraphCursor?._chart_KeyUp(sender, e);
            _showGraphCursor2?._chart_KeyUp(sender, e);
        }
        public void _chart_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Both cursors receive every key, and each ignores it unless it is on and active.
        /// </summary>
        public void _chart_KeyDown(object sender, KeyEventArgs e)
        {
            _showGraphCursor?._chart_KeyDown(sender, e);
            _showGraphCursor2?._chart_KeyDown(sender, e);
        }

        #endregion Tastatur Events we can just move the cursor

        /// <summary>
        /// Setzt den aktiven Cursor auf das Maximum oder Minimum der ausgewählten Serie
        /// </summary>
        /// <param name="maxmin">true: Maximum, sonst Minimum</param>
        public void MaxMinSetzen(bool maxmin)
        {
            // Uses the selected series, or the first series of the chart if none is selected. The
            // status-label object supplies the time of the extreme value, and null leaves the
            // cursors where they are. Every cursor whose Active flag is set moves there, and
            // RefreshCursors then repaints.
            Series series = _chart.SelectedSeries;

            if (series == null && _chart.Series.Count > 0)
                series = _chart.Series[0];
            DateTime? dateTime = null;
            if (maxmin)
                dateTime = _cursorsStatusLabels.GetSeriesMaximumForCursor(series);
            else
                dateTime = _cursorsStatusLabels.GetSeriesMinimumForCursor(series);
            if (dateTime == null)
                return;

            if (_showGraphCursor?.Active == true)
                _showGraphCursor.AddCursor(dateTime);
            if (_showGraphCursor2?.Active == true)
                _showGraphCursor2.AddCursor(dateTime);

            RefreshCursors();
        }

        /// <summary>
        /// Toggles Cursor
        /// </summary>
        /// <param name="no">0 or 1</param>
        /// <returns>new Active state</returns>
        public bool ToggleCursorActive(int no)
        {
            // Here "active" means the cursor chosen by no and "inactive" the other one, whatever
            // their current state. Activating the chosen cursor deactivates the other;
            // deactivating it leaves the other unchanged, so both can end up inactive. Returns
            // false without change if the chosen cursor was never created.
            var active = no == 0 ? _showGraphCursor : _showGraphCursor2;
            var inactive = no != 0 ? _showGraphCursor : _showGraphCursor2;

            if (active == null)
                return false;
            active.Active = !active.Active;
            if (active.Active)
            {
                if (inactive != null)
                    inactive.Active = false;//wenn vorher eingeblendet dann gegenseitig ausblenden
            }
            return active.Active;
        }
    }

    /// <summary>
    /// Builds the cursor drop-down menu and the two status labels, and turns menu clicks into calls
    /// on the shared UCShowGraph_Cursors object. It also holds the text position picked in the
    /// menu.
    /// </summary>
    internal class UCShowGraph_Cursors_MenuItems
    {
        UCShowGraph_Cursors _showGraphCursors;
        ToolStripDropDownButton _dropDownDatencursor;

        Font NormalFont { get; set; }
        Font ActiveFont { get; set; }

        /// <summary>
        /// Both label fonts are derived from the first label's font: regular for inactive and
        /// underlined for active.
        /// </summary>
        public UCShowGraph_Cursors_MenuItems(UCShowGraph_Cursors cursors, ToolStripDropDownButton dropDownButtonCursors, ToolStripLabel cursor1Aktiv, ToolStripLabel cursor2Aktiv)
        {
            _showGraphCursors = cursors;
            _dropDownDatencursor = dropDownButtonCursors;
            Cursor1Aktiv = cursor1Aktiv;
            Cursor2Aktiv = cursor2Aktiv;

            NormalFont = new Font(cursor1Aktiv.Font, FontStyle.Regular);
            ActiveFont = new Font(cursor1Aktiv.Font, FontStyle.Underline);
        }

        //Zusätzliche WerkzeugeTextposition
        internal ToolStripMenuItem PositionLeft { get; set; }
        internal ToolStripMenuItem PositionRight { get; set; }
        internal ToolStripMenuItem PositionCenter { get; set; }

        internal ToolStripMenuItem Cursor1Ein { get; set; }
        internal ToolStripMenuItem Cursor2Ein { get; set; }

        internal ToolStripLabel Cursor1Aktiv { get; set; }
        internal ToolStripLabel Cursor2Aktiv { get; set; }

        internal ToolStripMenuItem MaximumSetzen { get; set; }
        internal ToolStripMenuItem MinimumSetzen { get; set; }

        /// <summary>
        /// Only Position_CheckedChanged sets this; before any choice it holds the enum's default
        /// value.
        /// </summary>
        internal ETextPositionCursor TextPosition { get; private set; }

        /// <summary>
        /// Clears the drop-down first, so calling this again rebuilds the items instead of
        /// appending to them.
        /// </summary>
        internal void CreateMenuItems()
        {
            _dropDownDatencursor.Visible = true;
            _dropDownDatencursor.DropDownItems.Clear();

            var dropdownTextposition = new ToolStripDropDownButton("Textposition");
            _dropDownDatencursor.DropDownItems.Add(dropdownTextposition);


            // Left is checked in its initializer, before the handlers are attached, so this raises
            // no CheckedChanged.
            PositionLeft = new ToolStripMenuItem(Properties.Resources.TextLeft) { CheckOnClick = true, Checked = true };
            PositionRight = new ToolStripMenuItem(Properties.Resources.TextRight) { CheckOnClick = true };
            PositionCenter = new ToolStripMenuItem(Properties.Resources.TextCenter) { CheckOnClick = true };

            dropdownTextposition.DropDownItems.Add(PositionLeft);
            dropdownTextposition.DropDownItems.Add(PositionCenter);
            dropdownTextposition.DropDownItems.Add(PositionRight);
            PositionLeft.CheckedChanged += Position_CheckedChanged;
            PositionCenter.CheckedChanged += Position_CheckedChanged;
            PositionRight.CheckedChanged += Position_CheckedChanged;


            MaximumSetzen = new ToolStripMenuItem("Maximum setzen") { ToolTipText = "Aktiven Cursor auf das Maximum der ausgewählten Serie setzen." };
            MinimumSetzen = new ToolStripMenuItem("Minimum setzen") { ToolTipText = "Aktiven Cursor auf das Minimum der ausgewählten Serie setzen." };

            _dropDownDatencursor.DropDownItems.Add(new ToolStripSeparator());
            _dropDownDatencursor.DropDownItems.Add(MaximumSetzen);
            _dropDownDatencursor.DropDownItems.Add(MinimumSetzen);

            MaximumSetzen.Click += MaximumSetzen_Click;
            MinimumSetzen.Click += MinimumSetzen_Click;


            Cursor1Ein = new ToolStripMenuItem(string.Format(Properties.Resources.DatenCursorAnzeigen, 1)) { CheckOnClick = true };
            Cursor2Ein = new ToolStripMenuItem(string.Format(Properties.Resources.DatenCursorAnzeigen, 2)) { CheckOnClick = true };

            _dropDownDatencursor.DropDownItems.Add(new ToolStripSeparator());
            // Cursor 2's item is added before cursor 1's, so it appears above it in the drop-down.
            _dropDownDatencursor.DropDownItems.Add(Cursor2Ein);
            Cursor2Ein.CheckedChanged += Cursor2Ein_CheckedChanged;
            _dropDownDatencursor.DropDownItems.Add(Cursor1Ein);
            Cursor1Ein.CheckedChanged += Cursor1Ein_CheckedChanged;

            // Both labels start hidden and read as inactive until their cursor is switched on.
            Cursor1Aktiv.Visible = false;
            SetCursorLabelActive(0, false);
            Cursor1Aktiv.Click += Cursor1Aktiv_Click;
            Cursor2Aktiv.Visible = false;
            SetCursorLabelActive(1, false);
            Cursor2Aktiv.Click += Cursor2Aktiv_Click;
        }


        /// <summary>
        /// Shows the state returned by ToggleCursorActive. If cursor 2 became active, label 1 is
        /// shown as inactive, matching the deactivation of cursor 1.
        /// </summary>
        private void Cursor2Aktiv_Click(object sender, EventArgs e)
        {
            var active = _showGraphCursors.ToggleCursorActive(1);
            SetCursorLabelActive(1, active);
            if (active)
                SetCursorLabelActive(0,false);
        }

        /// <summary>
        /// Same as Cursor2Aktiv_Click, with the roles of the two cursors swapped.
        /// </summary>
        private void Cursor1Aktiv_Click(object sender, EventArgs e)
        {
            var active = _showGraphCursors.ToggleCursorActive(0);
            SetCursorLabelActive(0, active);
            if (active)
                SetCursorLabelActive(1, false);
        }

        /// <summary>
        /// Example: no 1 with active false gives "Cursor2 inaktiv" in the regular font. Any no
        /// other than 0 selects the second label.
        /// </summary>
        void SetCursorLabelActive(int no, bool active)
        {
            var toolStripLabel = no == 0 ? Cursor1Aktiv : Cursor2Aktiv;
            toolStripLabel.Text = String.Format("Cursor{0} ", no + 1);
            toolStripLabel.Text += active ? "aktiv" : "inaktiv";
            toolStripLabel.Font = active ? ActiveFont : NormalFont;
        }

        private void MinimumSetzen_Click(object sender, EventArgs e)
        {
            _showGraphCursors.MaxMinSetzen(false);
        }

        private void MaximumSetzen_Click(object sender, EventArgs e)
        {
            _showGraphCursors.MaxMinSetzen(true);
        }

        /// <summary>
        /// Checking adds and activates cursor 1 and marks label 2 inactive. Unchecking removes
        /// cursor 1 and marks label 2 active, as RemoveCursor activates cursor 2 if it is on. Label
        /// 2's text changes even while that label is hidden.
        /// </summary>
        private void Cursor1Ein_CheckedChanged(object sender, EventArgs e)
        {
            if (Cursor1Ein.Checked)//noch kein cursor da
                _showGraphCursors.AddCursor(0, true);
            else
                _showGraphCursors.RemoveCursor(0);

            Cursor1Aktiv.Visible = Cursor1Ein.Checked;

            SetCursorLabelActive(0, Cursor1Ein.Checked);
            SetCursorLabelActive(1, !Cursor1Ein.Checked);
        }

        /// <summary>
        /// Mirrors Cursor1Ein_CheckedChanged for cursor 2.
        /// </summary>
        private void Cursor2Ein_CheckedChanged(object sender, EventArgs e)
        {
            if (Cursor2Ein.Checked)//noch kein cursor da
                _showGraphCursors.AddCursor(1, true);
            else
                _showGraphCursors.RemoveCursor(1);

            Cursor2Aktiv.Visible = Cursor2Ein.Checked;

            SetCursorLabelActive(1, Cursor2Ein.Checked);
            SetCursorLabelActive(0, !Cursor2Ein.Checked);
        }

        /// <summary>
        /// Acts only on the item that became checked. Unchecking the other two re-enters this
        /// handler with Checked false, which returns without effect. Clicking the checked item
        /// unchecks it and leaves all three unchecked, with TextPosition unchanged.
        /// </summary>
        private void Position_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Checked)
            {
                if (item != PositionRight)
                    PositionRight.Checked = false;
                if (item != PositionLeft)
                    PositionLeft.Checked = false;
                if (item != PositionCenter)
                    PositionCenter.Checked = false;

                // The position follows whichever item is checked, with Left as the fallback.
                // RefreshCursors then repaints the chart.
                if (PositionRight.Checked)
                    TextPosition = ETextPositionCursor.Right;
                else if (PositionCenter.Checked)
                    TextPosition = ETextPositionCursor.Center;
                else
                    TextPosition = ETextPositionCursor.Left;

                _showGraphCursors.RefreshCursors();
            }
        }

    }

}
