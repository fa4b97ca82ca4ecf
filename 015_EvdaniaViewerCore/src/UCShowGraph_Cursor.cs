/*
 * Draws one vertical time cursor on a FlexChart and moves it by mouse click or by held keys,
 * keeping its time inside a min/max range. AddCursor is the central step. It stores the time, maps
 * it to a pixel X across the plot, asks the optional status-label object for text and raises
 * CursorPositionChanged, and the Paint handler then draws the line at that X. Input handlers are
 * attached only while Active, and key and mouse moves act only while On. A column series can be
 * built from the current time and removed again; the paint after a removal reuses the plot top and
 * bottom cached on the previous paint.
 */
using C1.Win.Chart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using C1.Chart;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Dient zur Anzeige eines vertikalen Cursors mit Zeitanzeige. Der Cursor kann per Maus und per Cursortasten gesetzt werden.
    /// </summary>
    internal class UCShowGraph_Cursor
    {
        /// <summary>
        /// Turning this on remaps the step keys from the arrow keys to the plus and minus keys, and
        /// turning it off restores Up and Down. It also skips the focus-first click in the mouse
        /// handler.
        /// </summary>
        public bool IsGips
        {
            get { return isGips; }
            set { isGips = value; UpKey = value ? Keys.Oemplus : Keys.Up; DownKey = value ? Keys.OemMinus : Keys.Down; }
        }
        private bool isGips;

        private const string Tag_Cursor = "Cursor";


        private FlexChart _chart;
        private DateTime _min;
        private DateTime _max;
        private Series _series;
        /// <summary>
        /// The last placed cursor time. It survives range changes, so SetMinMax and RefreshCursor
        /// can place the cursor again at the same time.
        /// </summary>
        private DateTime _dateTimeCurrent;
        private IUCShowGraph_CursorStatusLabels _cursorStatusLabels;
        private bool active;

        internal event EventHandler CursorPositionChanged;

        /// <summary>
        /// Replaces the range used both to clamp key moves and to map time to pixels. When the
        /// cursor is on, it is placed again at its current time so its X follows the new axis
        /// range.
        /// </summary>
        public void SetMinMax(DateTime min, DateTime max)
        {
            _min = min;
            _max = max;
            if (On)
                AddCursor(_dateTimeCurrent);
        }

        internal DateTime DateTimeCurrent => _dateTimeCurrent;
           
        /// <summary>
        /// Every AddCursor call sets this to true and RemoveCursor sets it to false. Key moves,
        /// mouse placement, RefreshCursor and the series build all act only while it is true.
        /// </summary>
        public bool On { get; set; }
        /// <summary>
        /// Controls whether the mouse and key handlers are attached to the chart. It does not hide
        /// the cursor; On governs that.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                AddRemoveActiveEventhandler(active);
            }
        }

        private Dictionary<Series, UcShowGraph_Tag> _tags;

        /// <summary>
        /// All four handlers are detached first, so setting Active to true twice does not attach
        /// them twice. They are attached again only when active.
        /// </summary>
        private void AddRemoveActiveEventhandler(bool active)
        {
            _chart.MouseClick -= _chart_MouseClick;
            _chart.KeyUp -= _chart_KeyUp;
            _chart.KeyPress -= _chart_KeyPress;
            _chart.KeyDown -= _chart_KeyDown;

            if (active)
            {
                _chart.MouseClick += _chart_MouseClick;
                _chart.KeyUp += _chart_KeyUp;
                _chart.KeyPress += _chart_KeyPress;
                _chart.KeyDown += _chart_KeyDown;
            }
        }

        Keys DownKey { get; set; } = Keys.Down;
        Keys UpKey { get; set; } = Keys.Up;
        

        Brush brush = Brushes.Red;

        /// <summary>
        /// Only Paint and Resize are hooked here, and input handlers wait for Active. The range
        /// passed in stays in use until SetMinMax, or RefreshCursor with a scrollbar, replaces it.
        /// </summary>
        internal UCShowGraph_Cursor(FlexChart chart, Dictionary<Series, UcShowGraph_Tag> tags, DateTime min, DateTime max, IUCShowGraph_CursorStatusLabels cursorStatusLabels)
        {
            _chart = chart;
            _min = min;
            _max = max;
            _tags = tags;
            _cursorStatusLabels = cursorStatusLabels;

            _chart.Paint += _chart_Paint;
            _chart.Resize += _chart_Resize;
        }

        /// <summary>
        /// Nothing is drawn until a position has been computed. When On, the line is 2 pixels wide
        /// and red, or black while any series of the chart is selected; otherwise a 1-pixel blue
        /// line is drawn.
        /// </summary>
        private void _chart_Paint(object sender, PaintEventArgs e)
        {
            brush = _chart.SelectedSeries != null ? Brushes.Black : Brushes.Red;
            if (_cursorText?.Location != null)
            {
                // Right after RemoveCursorSerie, the line uses the top and bottom cached on the
                // previous paint instead of the current plot rectangle. The flag is cleared at the
                // end, so this applies to one paint only.
                if (cursurSerieRemoved)
                {
                    if (On)
                        e.Graphics.DrawLine(new Pen(brush, 2f), new Point(_cursorText.Location.Value.X, (int)chartBottom), new Point(_cursorText.Location.Value.X, (int)chartTop));
                    else
                        e.Graphics.DrawLine(new Pen(Brushes.Blue, 1f), new Point(_cursorText.Location.Value.X, (int)chartBottom), new Point(_cursorText.Location.Value.X, (int)chartTop));
                }
                else
                {
                    // Caches the plot bounds for the paint that follows a series removal. This
                    // branch draws up to the control's Top rather than the plot top.
                    chartBottom = _chart.PlotRect.Bottom;
                    chartTop = _chart.PlotRect.Top;

                    if (On)
                        e.Graphics.DrawLine(new Pen(brush, 2f), new Point(_cursorText.Location.Value.X, (int)_chart.PlotRect.Bottom), new Point(_cursorText.Location.Value.X, _chart.Top));
                    else
                        e.Graphics.DrawLine(new Pen(Brushes.Blue, 1f), new Point(_cursorText.Location.Value.X, (int)_chart.PlotRect.Bottom), new Point(_cursorText.Location.Value.X, _chart.Top));
                }
                cursurSerieRemoved = false;
            }
        }

        /// <summary>
        /// Schiebt den Cursor ohne Dialog hin und her. Muss außerhalb des Charts definiert werden, damit die Referenz nicht verloren geht.
        /// 
        /// Mit Alt oder Shift wird der Cursor sekündlich oder 10-minütlich verschoben.
        /// </summary>
        public void _chart_KeyUp(object sender, KeyEventArgs e)
        {
            // Clearing the stored key stops the repeat even if a timer tick is already queued,
            // because _timer_Tick returns on null.
            keyEventArgs = null;
            _keyTimer?.Stop();
        }
        public void _chart_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        bool cursurSerieRemoved;
        float chartTop;
        float chartBottom;

        KeyEventArgs keyEventArgs;
        Timer _keyTimer;
        /// <summary>
        /// Moves the cursor one step at once, then starts a 500 ms timer that repeats the same step
        /// while the key is held; KeyUp clears the key and stops the timer. The timer is created
        /// once and reused.
        /// </summary>
        public void _chart_KeyDown(object sender, KeyEventArgs e)
        {
            if (On && Active)
            {
                keyEventArgs = e;

                if (_keyTimer == null)
                {
                    _keyTimer = new Timer() { Interval = 500 };
                    _keyTimer.Tick += _timer_Tick;
                }
                _timer_Tick(null, null);

                _keyTimer.Start();
            }
        }

        private void _timer_Tick(object sender, EventArgs args)
        {
            var e = keyEventArgs;

            if (e == null)
                return;

            // Alt steps 1 second, Shift 10 minutes and no modifier 1 minute. Alt and Shift compare
            // KeyCode, which ignores modifiers, while the plain case compares KeyData, so Down
            // held with only Ctrl moves nothing. Example: Shift+Down at 10:05 gives 09:55.
            if (On)
            {
                DateTime newDateTime = _dateTimeCurrent;

                if (e.Alt)
                {
                    if (e.KeyCode == DownKey)
                        newDateTime = newDateTime.AddSeconds(-1);
                    else if (e.KeyCode == UpKey)
                        newDateTime = newDateTime.AddSeconds(1);
                }
                else if (e.Shift)
                {
                    if (e.KeyCode == DownKey)
                        newDateTime = newDateTime.AddMinutes(-10);
                    else if (e.KeyCode == UpKey)
                        newDateTime = newDateTime.AddMinutes(10);
                }
                else
                {
                    if (e.KeyData == DownKey)
                        newDateTime = newDateTime.AddMinutes(-1);
                    else if (e.KeyData == UpKey)
                        newDateTime = newDateTime.AddMinutes(1);
                }

                // Clamps the result to the range. With _max at 12:00, an Up step from 11:59:30
                // lands on 12:00, not 12:00:30.
                if (newDateTime > _max)
                    newDateTime = _max;
                else if (newDateTime < _min)
                    newDateTime = _min;

                AddCursor(newDateTime);
            }
        }

        /// <summary>
        /// When IsGips is off and the chart's grandparent does not have focus, the first click only
        /// focuses the grandparent and returns, so the cursor moves on the next click. If there is
        /// no grandparent, the comparison with false fails and the click is handled at once.
        /// </summary>
        private void _chart_MouseClick(object sender, MouseEventArgs e)
        {
            if (On && Active) //unten ist auch _chart.Parent.Parent.Focuse
            {
                if (!IsGips)
                {
                    if ((_chart.Parent.Parent?.Focused) == false)
                    {
                        _chart.Parent.Parent?.Focus();
                        return;
                    }
                }

                var ht = _chart.HitTest(e.Location);

                if (ht == null)
                    return;

                // The clicked pixel is kept as the line position, so the line sits exactly under
                // the mouse. A hit whose X is not a DateTime passes null, which AddCursor turns
                // into the rounded range middle.
                AddCursor(ht.X as DateTime?, e.Location);
            }
        }

        /// <summary>
        /// Clearing the position stops Paint from drawing the line. It does not detach the input
        /// handlers; only Active does that.
        /// </summary>
        internal void RemoveCursor()
        {
            _cursorText = null;
            On = false;
        }
        /// <summary>
        /// Removes the series built by AddCursorSerie and clears the chart selection. It then marks
        /// the next paint to reuse the cached plot bounds.
        /// </summary>
        internal void RemoveCursorSerie()
        {
            if (_series != null)
            {
                _chart.Series.Remove(_series);
                _chart.SelectedSeries = null;
                _series = null;
                cursurSerieRemoved = true;
            }
        }

        private void _chart_Resize(object sender, EventArgs e)
        {
            RefreshCursor();
        }
        /// <summary>
        /// A scrollbar, when given and not NaN at either end, replaces the range with its bounds
        /// read as OLE Automation dates. While On, the cursor is placed again at its stored time
        /// and a 100 ms timer requests a repaint; the tick stops the timer, so it invalidates once
        /// per start.
        /// </summary>
        internal void RefreshCursor(C1.Win.Chart.Interaction.AxisScrollbar scrollbar = null)
        {
            if (scrollbar != null)
            {
                if (!double.IsNaN(scrollbar.LowerValue) && !double.IsNaN(scrollbar.UpperValue))
                {
                    _min = DateTime.FromOADate(scrollbar.LowerValue);
                    _max = DateTime.FromOADate(scrollbar.UpperValue);
                }
            }

            if (On)
            {
                AddCursor(_dateTimeCurrent);
                if (_refreshTimer == null)
                {
                    _refreshTimer = new Timer() { Interval = 100 };
                    _refreshTimer.Tick += _refreshTimer_Tick;
                }
                _refreshTimer.Start();
            }
        }

        private void _refreshTimer_Tick(object sender, EventArgs e)
        {
            _chart.Invalidate();
            _refreshTimer.Stop();
        }

        Timer _refreshTimer;

        /// <summary>
        /// Holds the pixel position the line is drawn at and the label text from the status-label
        /// object. Paint uses only the X of the position.
        /// </summary>
        class CursorText
        {
            public string Text { get; set; }
            public Point? Location { get; set; }
        }
        CursorText _cursorText;

        /// <summary>
        /// Sets Active and places the cursor at the exact middle of the range. For example, 10:00
        /// to 10:07:30 gives 10:03:45; unlike GetDateTimeIfNull, this does not round to minutes.
        /// </summary>
        internal void AddCursor(bool activ)
        {
            Active = activ;
            var dateTime = _min.AddSeconds((_max.Subtract(_min).TotalSeconds) / 2);
            AddCursor(dateTime);
        }

        /// <summary>
        /// Turns the cursor on even if no position can then be computed. Without a location, X is
        /// interpolated: for range 10:00 to 12:00, plot X 50 and width 600, time 11:00 gives
        /// 3600/7200 of 600 = 300, plus 50 = 350. A result outside the int range clears the
        /// position so nothing is drawn, but the time is still stored and CursorPositionChanged
        /// still fires.
        /// </summary>
        internal DateTime? AddCursor(DateTime? dateTime, Point? location = null)
        {
            On = true;

            dateTime = GetDateTimeIfNull(dateTime);
            if (!dateTime.HasValue)
                return null;
            _dateTimeCurrent = dateTime.Value;

            string text = _cursorStatusLabels?.SetCursorStatusLabels(dateTime.Value); //wenn SPDSach null, dann werden im Graph die Cursorwerte nicht angezeigt

            if (location != null)
                _cursorText = new CursorText { Location = location, Text = text };
            else
            {
                var x = (dateTime.Value.Subtract(_min).Ticks * _chart.PlotRect.Width / _max.Subtract(_min).Ticks) + _chart.PlotRect.X; //da kann arithmetischer Überlauf sein.
                if (x < int.MaxValue && x > int.MinValue)
                    _cursorText = new CursorText { Location = new Point((int)x, 0), Text = text };
                else
                    _cursorText = null;
            }
            CursorPositionChanged?.Invoke(this, EventArgs.Empty);

            return _dateTimeCurrent;
        }

        /// <summary>
        /// Does nothing while the cursor is off, because AddCursorSerie checks On first.
        /// </summary>
        internal void AddCursorSerieForSaving()
        {
            var dateTime = _dateTimeCurrent; //wird in AddCursorSerie hinterfragt
            AddCursorSerie(dateTime);
        }

        /// <summary>
        /// A given time is returned unchanged. For null, it returns the range middle rounded to
        /// whole minutes counted from _min: 10:00:00 to 10:07:30 is 450 s, half is 225 s or 3.75
        /// min, which rounds to 4, giving 10:04:00. Math.Round rounds halves to even by default, so
        /// 2.5 minutes becomes 2.
        /// </summary>
        private DateTime? GetDateTimeIfNull(DateTime? val)
        {
            if (val.HasValue)
                return val;
            else
            {
                var corrMin = _min;
                var corrMax = _max;
                var rest = Math.Round((corrMax.Subtract(corrMin).TotalSeconds / 2) / 60); //in Minuten runden; Sekunden machen sonst Ärger.
                return corrMin.AddSeconds(rest * 60);
            }
        }

        /// <summary>
        /// Replaces any earlier cursor series with a new column series on the chart's axes, and
        /// keeps it selected if the old one was selected. Its four points are 0 one second after
        /// _min, AxisY.Max at the cursor time, AxisY.Min half a second later, and 0 one second
        /// before _max.
        /// </summary>
        private void AddCursorSerie(DateTime? dateTime = null, Point? location = null)
        {
            if (!On) //Hab ich extra noch gemacht, um das hier zu umgehen, falls was übersehen wurde.
                return;

            bool cursorSelected = false;
            if (_series != null)
            {
                if (_chart.SelectedSeries == _series)
                    cursorSelected = true;
                _chart.Series.Remove(_series);
                _chart.SelectedSeries = null;
            }

            _series = new Series { ChartType = ChartType.Column, AxisX = _chart.AxisX, AxisY = _chart.AxisY };

            List<KeyValuePair<DateTime, double>> list = new List<KeyValuePair<DateTime, double>>();

            dateTime = GetDateTimeIfNull(_dateTimeCurrent);
            if (!dateTime.HasValue)
                return;
            _dateTimeCurrent = dateTime.Value;

            list.Add(new KeyValuePair<DateTime, double>(_min.AddSeconds(1), 0));
            list.Add(new KeyValuePair<DateTime, double>(dateTime.Value, _chart.AxisY.Max));
            list.Add(new KeyValuePair<DateTime, double>(dateTime.Value.AddSeconds(.5), _chart.AxisY.Min));
            list.Add(new KeyValuePair<DateTime, double>(_max.AddSeconds(-1), 0));

            // The points are KeyValuePair items, so the X and Y bindings name their Key and Value
            // properties.
            _series.BindingX = "Key";
            _series.Binding = "Value";
            _series.DataSource = list;

            _series.Tooltip = _series.Name + " x = {x:dd.MM.yyyy HH:mm}";
            _series.Style.StrokeColor = Color.Red;

            _chart.Series.Add(_series);

            if (cursorSelected)
                _chart.SelectedSeries = _series;
        }
    }
}
