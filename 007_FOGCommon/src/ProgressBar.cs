/*
 * Shows a fixed-size modal window that runs an IFOGProgress process to its end. Start opens the
 * dialog; once it is shown, Run is queued on the window's message loop, calls Started once and
 * then Stepped until a negative result, adding each non-negative result to the position.
 * CountSteps and ScaleFactor set the bar's range, and the Cancel button calls the process's
 * Aborted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Modal progress window that runs a step-wise process: Start shows it and calls the process's
    /// Started, then Stepped again and again. Each call returns the steps done (added to the bar)
    /// or a negative value that ends the run (-1 done, -2 failed). Cancel tells the process it is
    /// aborted.
    /// </summary>
    public class ProgressBar : Form, IFOGProgressUI
    {
        private readonly IFOGProgress m_process;
        private readonly IWin32Window m_owner;
        private readonly Label m_messageLabel;
        private readonly Label m_currentTextLabel;
        private readonly System.Windows.Forms.ProgressBar m_progressBar;
        private readonly Button m_cancelButton;
        /// <summary>
        /// m_countSteps and m_position count process steps; UpdateBar divides both by m_scaleFactor
        /// before they reach the bar.
        /// </summary>
        private long m_countSteps;
        private long m_scaleFactor = 1;
        private long m_position;

        public ProgressBar(IFOGProgress process, IWin32Window owner)
        {
            if (process == null)
            {
                throw new ArgumentNullException("process");
            }
            m_process = process;
            m_owner = owner;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 110);

            m_messageLabel = new Label { Location = new Point(8, 8), Size = new Size(384, 16) };
            m_currentTextLabel = new Label { Location = new Point(8, 28), Size = new Size(384, 16), AutoEllipsis = true };
            m_progressBar = new System.Windows.Forms.ProgressBar { Location = new Point(8, 48), Size = new Size(384, 20), Minimum = 0 };
            m_cancelButton = new Button { Text = "Cancel", Location = new Point(317, 78) };
            // Disabling the button stops a second click from calling Aborted again; the run itself
            // ends only when Started or Stepped returns a negative value or throws.
            m_cancelButton.Click += delegate
            {
                m_cancelButton.Enabled = false;
                m_process.Aborted();
            };
            Controls.AddRange(new Control[] { m_messageLabel, m_currentTextLabel, m_progressBar, m_cancelButton });
        }

        /// <summary>
        /// Shows the window and runs the process to its end.
        /// </summary>
        public void Start()
        {
            if (m_owner != null)
            {
                // ShowDialog blocks until Run calls Close.
                ShowDialog(m_owner);
            }
            else
            {
                ShowDialog();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // BeginInvoke queues Run on the window's message loop, so it starts only after the
            // window is shown and ShowDialog's loop is running.
            BeginInvoke(new MethodInvoker(Run));
        }

        private void Run()
        {
            try
            {
                long result = m_process.Started();
                while (result >= 0)
                {
                    StepInternally(result);
                    // Run holds the UI thread, so DoEvents between steps is what lets the Cancel
                    // click and repaints get through.
                    Application.DoEvents();
                    result = m_process.Stepped();
                }
            }
            finally
            {
                // Closing in finally ends the dialog even when the process throws.
                Close();
            }
        }

        public void StepInternally(long progressStepResult)
        {
            m_position += progressStepResult;
            UpdateBar();
        }

        public long CountSteps
        {
            get { return m_countSteps; }
            set
            {
                m_countSteps = value;
                UpdateBar();
            }
        }

        public long ScaleFactor
        {
            get { return m_scaleFactor; }
            set
            {
                // A zero or negative factor becomes 1, so UpdateBar never divides by zero.
                m_scaleFactor = value <= 0 ? 1 : value;
                UpdateBar();
            }
        }

        public string CurrentProgressText
        {
            get { return m_currentTextLabel.Text; }
            set { m_currentTextLabel.Text = value; }
        }

        public string Message
        {
            get { return m_messageLabel.Text; }
            set { m_messageLabel.Text = value; }
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        private void UpdateBar()
        {
            // Both values are scaled and clamped so they fit the int range and the value stays
            // within the maximum; e.g. CountSteps 5,000,000,000 and ScaleFactor 1000 give Maximum
            // 5,000,000, and position 2,500,000,000 gives Value 2,500,000.
            int maximum = (int)Math.Min(int.MaxValue, Math.Max(0, m_countSteps / m_scaleFactor));
            m_progressBar.Maximum = maximum;
            m_progressBar.Value = (int)Math.Min(maximum, Math.Max(0, m_position / m_scaleFactor));
        }
    }
}
