using System;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;

namespace FOG.Common.ProgressBars
{
    /// <summary>
    /// Progress counting shared by the visible progress bars: the bar runs from 0 to
    /// <see cref="Scale"/>; a task counts from 0 to its Maximum inside the share of the bar it
    /// owns. Without task sharing the one task owns the whole bar; with sharing each Update
    /// starts the next share. Derived classes only show the position and message.
    /// </summary>
    public abstract class FogProgressBarBase : IFogProgressBar
    {
        protected const int Scale = 1000;

        private readonly ITrackCancel m_cancelTracker = new CancelTrackerClass();
        private double[] m_shareBounds;
        private int m_currentShare = -1;
        private double m_shareStart;
        private double m_shareLength = Scale;
        private string m_message;
        private bool m_cancelReported;

        public bool NeedsValidation
        {
            get { return true; }
        }

        public string Message
        {
            get { return m_message; }
            set
            {
                m_message = value;
                ShowMessage(value ?? string.Empty);
            }
        }

        public double Maximum { get; private set; }

        public double Position { get; private set; }

        /// <summary>
        /// Position on the whole bar, from 0 to <see cref="Scale"/>.
        /// </summary>
        protected int BarPosition
        {
            get
            {
                double part = Maximum > 0 ? Math.Min(Position, Maximum) / Maximum : 0;
                return (int)Math.Round(m_shareStart + m_shareLength * part);
            }
        }

        protected abstract void ShowMessage(string message);

        protected abstract void ShowPosition(int barPosition);

        protected abstract void ShowBar();

        protected abstract void HideBar();

        public void Initialize(string message, double max)
        {
            Maximum = max;
            Position = 0;
            Message = message;
            ShowPosition(BarPosition);
        }

        public void Update(string message, double max)
        {
            if (m_shareBounds != null && m_currentShare + 1 < m_shareBounds.Length - 1)
            {
                m_currentShare++;
                m_shareStart = m_shareBounds[m_currentShare];
                m_shareLength = m_shareBounds[m_currentShare + 1] - m_shareStart;
            }
            Initialize(message, max);
            ShowBar();
        }

        public void CoverRest()
        {
            SetPosition(Maximum);
        }

        public void Hide()
        {
            HideBar();
        }

        public void SetPosition(double position)
        {
            Position = Math.Max(0, Math.Min(position, Maximum));
            ShowPosition(BarPosition);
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
            PrepareWeightedTaskSharing(Enumerable.Repeat(1, Math.Max(1, tasksCount)).ToArray());
        }

        /// <summary>
        /// Divides the bar into shares after the weights; the next Updates fill them in order.
        /// </summary>
        public void PrepareWeightedTaskSharing(params int[] weights)
        {
            double total = weights.Sum(w => (double)Math.Max(0, w));
            m_shareBounds = new double[weights.Length + 1];
            double sum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                m_shareBounds[i] = total > 0 ? Scale * sum / total : 0;
                sum += Math.Max(0, weights[i]);
            }
            m_shareBounds[weights.Length] = Scale;
            m_currentShare = -1;
            m_shareStart = 0;
            m_shareLength = Scale;
        }

        /// <summary>
        /// A bar for a sub task that fills the current task's remaining part of this bar.
        /// </summary>
        public IFogProgressBar CreateShareCoverer()
        {
            return new ShareCoverer(this);
        }

        public ITrackCancel CreateCancelTracker()
        {
            return m_cancelTracker;
        }

        protected ITrackCancel CancelTracker
        {
            get { return m_cancelTracker; }
        }

        protected bool IsCanceled
        {
            get { return !m_cancelTracker.Continue(); }
        }

        /// <summary>
        /// Throws on the first check after the user canceled; later checks pass.
        /// </summary>
        public void ValidateCanceledOnce()
        {
            if (!m_cancelReported && IsCanceled)
            {
                m_cancelReported = true;
                throw new OperationAbortedException();
            }
        }

        /// <summary>
        /// Throws on every check once the user canceled.
        /// </summary>
        public void ValidateCanceledAlways()
        {
            if (IsCanceled)
            {
                m_cancelReported = true;
                throw new OperationAbortedException();
            }
        }

        public virtual void Dispose()
        {
            HideBar();
        }

        /// <summary>
        /// Sub task bar: its progress moves the owner from the owner's position to the end of the
        /// owner's current task.
        /// </summary>
        private sealed class ShareCoverer : IFogProgressBar
        {
            private readonly FogProgressBarBase m_owner;
            private readonly double m_ownerStart;

            public ShareCoverer(FogProgressBarBase owner)
            {
                m_owner = owner;
                m_ownerStart = owner.Position;
            }

            public bool NeedsValidation
            {
                get { return m_owner.NeedsValidation; }
            }

            public string Message
            {
                get { return m_owner.Message; }
                set { m_owner.Message = value; }
            }

            public double Maximum { get; private set; }

            public double Position { get; private set; }

            public void Initialize(string message, double max)
            {
                Maximum = max;
                Position = 0;
                if (message != null)
                {
                    m_owner.Message = message;
                }
            }

            public void Update(string message, double max)
            {
                Initialize(message, max);
            }

            public void CoverRest()
            {
                SetPosition(Maximum);
            }

            public void Hide()
            {
            }

            public void SetPosition(double position)
            {
                Position = Math.Max(0, Math.Min(position, Maximum));
                double part = Maximum > 0 ? Position / Maximum : 0;
                m_owner.SetPosition(m_ownerStart + (m_owner.Maximum - m_ownerStart) * part);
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

            public IFogProgressBar CreateShareCoverer()
            {
                return new ShareCoverer(m_owner);
            }

            public ITrackCancel CreateCancelTracker()
            {
                return m_owner.CreateCancelTracker();
            }

            public void ValidateCanceledOnce()
            {
                m_owner.ValidateCanceledOnce();
            }

            public void ValidateCanceledAlways()
            {
                m_owner.ValidateCanceledAlways();
            }

            public void Dispose()
            {
            }
        }
    }
}
