// Stands in for the host's status bar (ArcMap's IStatusBar with its progress bar and animation): the
// window shows the message of pane 0 and the progress.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
    public class HostStatusBar : IStatusBar
    {
        private readonly Dictionary<int, string> m_messages = new Dictionary<int, string>();
        private readonly HostStepProgressor m_progressBar;
        private readonly HostAnimationProgressor m_animation;

        public HostStatusBar()
        {
            m_progressBar = new HostStepProgressor(this);
            m_animation = new HostAnimationProgressor(this);
        }

        /// <summary>Raised when a message or the progress changes.</summary>
        public event EventHandler Changed;

        public string get_Message(int pane)
        {
            string message;
            return m_messages.TryGetValue(pane, out message) ? message : string.Empty;
        }

        public void set_Message(int pane, string message)
        {
            m_messages[pane] = message ?? string.Empty;
            OnChanged();
        }

        public IAnimationProgressor ProgressAnimation => m_animation;

        public IStepProgressor ProgressBar => m_progressBar;

        /// <summary>The progress bar's visibility.</summary>
        public bool ProgressVisible { get; private set; }

        public void ShowProgressBar(string message, int min, int max, int step, bool onePanel)
        {
            m_progressBar.MinRange = min;
            m_progressBar.MaxRange = max;
            m_progressBar.StepValue = step;
            m_progressBar.Position = min;
            m_progressBar.Message = message;
            m_progressBar.Show();
        }

        public void HideProgressBar()
        {
            m_progressBar.Hide();
        }

        public void StepProgressBar()
        {
            m_progressBar.Step();
        }

        internal void SetProgressVisible(bool visible)
        {
            ProgressVisible = visible;
            OnChanged();
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The status bar's progress bar (IStepProgressor).</summary>
    public class HostStepProgressor : IStepProgressor
    {
        private readonly HostStatusBar m_statusBar;
        private string m_message = string.Empty;
        private int m_position;

        public HostStepProgressor(HostStatusBar statusBar)
        {
            m_statusBar = statusBar;
        }

        public string Message
        {
            get { return m_message; }
            set
            {
                m_message = value ?? string.Empty;
                m_statusBar.set_Message(0, m_message);
            }
        }

        public int MinRange { get; set; }

        public int MaxRange { get; set; } = 100;

        public int StepValue { get; set; } = 1;

        public int Position
        {
            get { return m_position; }
            set
            {
                m_position = Math.Max(MinRange, Math.Min(MaxRange, value));
                m_statusBar.OnChanged();
            }
        }

        public int OffsetPosition(int offsetValue)
        {
            int old = m_position;
            Position = m_position + offsetValue;
            return old;
        }

        public void Show()
        {
            m_statusBar.SetProgressVisible(true);
        }

        public void Step()
        {
            Position = m_position + StepValue;
        }

        public void Hide()
        {
            m_statusBar.SetProgressVisible(false);
        }
    }

    /// <summary>The status bar's animation (IAnimationProgressor): shown as a running message.</summary>
    public class HostAnimationProgressor : IAnimationProgressor
    {
        private readonly HostStatusBar m_statusBar;
        private string m_message = string.Empty;

        public HostAnimationProgressor(HostStatusBar statusBar)
        {
            m_statusBar = statusBar;
        }

        public bool Playing { get; private set; }

        public string Message
        {
            get { return m_message; }
            set
            {
                m_message = value ?? string.Empty;
                m_statusBar.set_Message(0, m_message);
            }
        }

        /// <summary>
        /// Play ignores startFrame, endFrame and Repeat in this stub and only sets Playing and
        /// raises Changed, whereas ArcMap's animation progressor plays the given frame range.
        /// </summary>
        public void Play(int startFrame, int endFrame, int Repeat)
        {
            Playing = true;
            m_statusBar.OnChanged();
        }

        public void Stop()
        {
            Playing = false;
            m_statusBar.OnChanged();
        }

        public void Show()
        {
            Playing = true;
            m_statusBar.OnChanged();
        }

        /// <summary>
        /// Empty in this stub, whereas ArcMap's animation progressor advances its animation by one
        /// frame here.
        /// </summary>
        public void Step()
        {
        }

        public void Hide()
        {
            Playing = false;
            m_statusBar.OnChanged();
        }
    }
}
