// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ProgressDialogClass).
using System;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    /// <summary>A progress dialog's state: range, position and message; the host shows it.</summary>
    public class ProgressDialogClass : IProgressDialog2
    {
        private readonly ITrackCancel m_trackCancel;

        public ProgressDialogClass(ITrackCancel trackCancel)
        {
            m_trackCancel = trackCancel;
        }

        public string Message { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool CancelEnabled { get; set; } = true;
        public esriProgressAnimationTypes Animation { get; set; }
        public int MinRange { get; set; }
        public int MaxRange { get; set; } = 100;
        public int Position { get; set; }
        public int StepValue { get; set; } = 1;
        public bool Visible { get; private set; }

        public int OffsetPosition(int offsetValue)
        {
            int old = Position;
            Position = Math.Max(MinRange, Math.Min(MaxRange, Position + offsetValue));
            return old;
        }

        /// <summary>
        /// Showing and hiding only set Visible, and no window appears. ArcObjects' progress dialog
        /// is drawn on screen.
        /// </summary>
        public void Show() => Visible = true;
        public void Hide() => Visible = false;
        public void ShowDialog() => Visible = true;
        public void HideDialog() => Visible = false;

        public void Step()
        {
            OffsetPosition(StepValue);
        }

        /// <summary>The user pressed cancel.</summary>
        public void Cancel()
        {
            if (CancelEnabled) m_trackCancel?.Cancel();
        }
    }
}
