/*
 * Keeps a task's message, maximum and position in memory, with the same clamping as the visible
 * bars, and shows none of it. Task sharing and the Validate checks do nothing, and NeedsValidation
 * reports false.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;

namespace FOG.Common.ProgressBars
{
    /// <summary>
    /// Progress bar that shows nothing: it counts the progress for whoever asks and is never
    /// canceled. Used where a task runs without a window.
    /// </summary>
    public class DummyProgressBar : IFogProgressBar
    {
        public bool NeedsValidation
        {
            get { return false; }
        }

        public string Message { get; set; }

        public double Maximum { get; private set; }

        public double Position { get; private set; }

        public void Initialize(string message, double max)
        {
            Message = message;
            Maximum = max;
            Position = 0;
        }

        /// <summary>
        /// Starts the task over, with the position back to 0, just like Initialize.
        /// </summary>
        public void Update(string message, double max)
        {
            Initialize(message, max);
        }

        public void CoverRest()
        {
            Position = Maximum;
        }

        public void Hide()
        {
        }

        public void SetPosition(double position)
        {
            // Clamps into 0..Maximum; e.g. with Maximum 10, position 12 gives 10 and -3 gives 0,
            // and a negative Maximum always yields 0.
            Position = Math.Max(0, Math.Min(position, Maximum));
        }

        public void Step(double delta)
        {
            SetPosition(Position + delta);
        }

        public void Step()
        {
            Step(1);
        }

        public void PrepareSimpleTaskSharing(int tasksCount)
        {
        }

        public void PrepareWeightedTaskSharing(params int[] weights)
        {
        }

        /// <summary>
        /// A fresh bar for the sub task, independent of this one's position.
        /// </summary>
        public IFogProgressBar CreateShareCoverer()
        {
            return new DummyProgressBar();
        }

        public ITrackCancel CreateCancelTracker()
        {
            // A new tracker on each call; nothing in this class cancels it.
            return new CancelTrackerClass();
        }

        public void ValidateCanceledOnce()
        {
        }

        public void ValidateCanceledAlways()
        {
        }

        public void Dispose()
        {
        }
    }
}
