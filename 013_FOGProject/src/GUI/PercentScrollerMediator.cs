/*
 * Keeps a trackbar and two numeric percent controls in step, so that the "to" value follows the
 * trackbar position and the "from" value is 100 minus it. Initialize fixes the trackbar range to
 * 0..100 and subscribes one handler per control, and each handler rewrites the other two. A shared
 * flag stops the writes a handler makes from triggering the other handlers. All three properties
 * must be assigned before Initialize; Dispose unsubscribes the handlers and clears the properties.
 */
using System;
using System.Windows.Forms;

using FOG.Common;

namespace FOG.Project.GUI
{
    public sealed class PercentScrollerMediator : IDisposable
    {
        private const Int32 MAX_STEP = 100;
        /// <summary>
        /// Set while a handler writes to the other controls. Any handler entered meanwhile returns
        /// at once, so the trackbar write, which raises ValueChanged, does not cascade back.
        /// </summary>
        private bool m_valuesSettingInProcess;

        ~PercentScrollerMediator()
        {
            this.Dispose(false);
        }

        public FogNumericControl FromPercentControl { get; set; }
        public FogNumericControl ToPercentControl { get; set; }
        public TrackBar TrackBar { get; set; }

        /// <summary>
        /// All three properties must be non-null here. Calling this twice subscribes every handler
        /// twice.
        /// </summary>
        public void Initialize()
        {
            if (this.TrackBar.Maximum != PercentScrollerMediator.MAX_STEP)
                this.TrackBar.Maximum = PercentScrollerMediator.MAX_STEP;
            if (this.TrackBar.Minimum != 0)
                this.TrackBar.Minimum = 0;

            this.TrackBar.ValueChanged += OnTrackBarValueChanged;
            this.FromPercentControl.Validated += OnFromPercentControlValidated;
            this.ToPercentControl.Validated += OnToPercentControlValidated;

        }

        /// <summary>
        /// Writes the "to" value, then runs the same sync used on validation so the trackbar and
        /// "from" control follow.
        /// </summary>
        public void SetToValue(double value)
        {
            if (this.ToPercentControl == null)
                return;
            this.ToPercentControl.Value = value;
            this.OnToPercentControlValidated(this.ToPercentControl, EventArgs.Empty);
        }

        private void OnFromPercentControlValidated(object sender, EventArgs e)
        {
            if (this.m_valuesSettingInProcess) return;

            #region Update the acquired control values

            this.m_valuesSettingInProcess = true;

            try
            {
                // A null value counts as 0, which sends the trackbar and "to" to 100. Example:
                // from 30 gives trackbar 70 and to 70.
                double fromPercentValue = (this.FromPercentControl.Value != null) ? (double)this.FromPercentControl.Value : 0;
                // The int cast truncates: from 12.5 gives 87.5, so the trackbar becomes 87 while
                // "to" gets 87.5.
                if (this.TrackBar.Value != (int)(100 - fromPercentValue))
                    this.TrackBar.Value = (int)(100 - fromPercentValue);

                if ((100 - fromPercentValue) != this.ToPercentControl.DoubleValue)
                    this.ToPercentControl.Value = (100 - fromPercentValue);
            }
            finally
            {
                this.m_valuesSettingInProcess = false;
            }
            #endregion
        }

        private void OnToPercentControlValidated(object sender, EventArgs e)
        {
            if (this.m_valuesSettingInProcess) return;

            #region Update the acquired control values

            this.m_valuesSettingInProcess = true;

            try
            {
                // Example: to 40.7 puts the trackbar at 40 and "from" at 59.3, because only the
                // trackbar is truncated.
                double toPercentValue = (this.ToPercentControl.Value != null) ? (double)this.ToPercentControl.Value : 0;
                if (this.TrackBar.Value != (int)toPercentValue)
                    this.TrackBar.Value = (int)toPercentValue;

                if ((100 - toPercentValue) != this.FromPercentControl.DoubleValue)
                    this.FromPercentControl.Value = (100 - toPercentValue);
            }
            finally
            {
                this.m_valuesSettingInProcess = false;
            }
             #endregion
        }

        private void OnTrackBarValueChanged(object sender, EventArgs e)
        {
            if (this.m_valuesSettingInProcess) return;

            #region Update the acquired control values

             this.m_valuesSettingInProcess = true;

            try
            {
                // Example: trackbar at 25 sets from to 75 and to to 25.
                if ((PercentScrollerMediator.MAX_STEP - this.TrackBar.Value) != this.FromPercentControl.DoubleValue)
                    this.FromPercentControl.Value = PercentScrollerMediator.MAX_STEP - this.TrackBar.Value;

                if (this.TrackBar.Value != this.ToPercentControl.DoubleValue)
                    this.ToPercentControl.Value = this.TrackBar.Value;
            }
            finally
            {
                this.m_valuesSettingInProcess = false;
            }
            #endregion
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// When called from the finalizer (disposing false), the handlers are not unsubscribed, but
        /// the references are still cleared.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.TrackBar != null)
                    this.TrackBar.ValueChanged -= this.OnTrackBarValueChanged;
                if (this.FromPercentControl != null)
                    this.FromPercentControl.Validated -= this.OnFromPercentControlValidated;
                if (this.ToPercentControl != null)
                    this.ToPercentControl.Validated -= this.OnToPercentControlValidated;
                // The finalizer is suppressed only on an explicit Dispose, because cleanup has
                // already run.
                GC.SuppressFinalize(this);
            }

            this.TrackBar = null;
            this.FromPercentControl = null;
            this.ToPercentControl = null;
        }
    }
}
