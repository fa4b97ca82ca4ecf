/*
 * Two progress bars on the host's own progress UI, each only telling FogProgressBarBase how to
 * show a message, a position from 0 to Scale, and the bar itself. ArcMapProgressDialogProgressBar
 * creates the host's progress dialog on first use, handing it the base's cancel tracker;
 * ArcMapStatusBarProgressBar drives the status bar's progressor, whose range it sets in its
 * constructor.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace FOG.Common.ProgressBars
{
    /// <summary>
    /// Progress bar shown in the host's progress dialog, with a cancel button.
    /// </summary>
    public class ArcMapProgressDialogProgressBar : FogProgressBarBase
    {
        private readonly int m_hWnd;
        private IStepProgressor m_stepProgressor;
        /// <summary>
        /// Null until StepProgressor is first read; DialogTitle and HideBar check it so that they
        /// create no dialog.
        /// </summary>
        private IProgressDialog2 m_progressDialog;

        /// <param name="hWnd">Handle of the window that owns the dialog.</param>
        public ArcMapProgressDialogProgressBar(int hWnd)
        {
            m_hWnd = hWnd;
        }

        private string m_dialogTitle;

        /// <summary>
        /// Title of the progress dialog.
        /// </summary>
        public string DialogTitle
        {
            get { return m_dialogTitle; }
            set
            {
                m_dialogTitle = value;
                if (m_progressDialog != null)
                {
                    // Applies the title at once when the dialog exists; otherwise StepProgressor
                    // sets it when it creates the dialog.
                    m_progressDialog.Title = value ?? string.Empty;
                }
            }
        }

        private IStepProgressor StepProgressor
        {
            get
            {
                if (m_stepProgressor == null)
                {
                    IProgressDialogFactory factory = new ProgressDialogFactoryClass();
                    // Bound to the base's cancel tracker, so a cancel in the dialog is seen by
                    // IsCanceled and the Validate methods.
                    m_stepProgressor = factory.Create(CancelTracker, m_hWnd);
                    m_stepProgressor.MinRange = 0;
                    // Same range as BarPosition, 0 to Scale.
                    m_stepProgressor.MaxRange = Scale;
                    m_stepProgressor.StepValue = 1;
                    m_progressDialog = (IProgressDialog2)m_stepProgressor;
                    m_progressDialog.CancelEnabled = true;
                    m_progressDialog.Animation = esriProgressAnimationTypes.esriProgressSpiral;
                    m_progressDialog.Title = m_dialogTitle ?? string.Empty;
                }
                return m_stepProgressor;
            }
        }

        protected override void ShowMessage(string message)
        {
            StepProgressor.Message = message;
            // StepProgressor is read first, which creates the dialog, so m_progressDialog is set
            // by the time it is used here.
            m_progressDialog.Description = message;
        }

        protected override void ShowPosition(int barPosition)
        {
            StepProgressor.Position = barPosition;
        }

        protected override void ShowBar()
        {
            StepProgressor.Show();
            m_progressDialog.ShowDialog();
        }

        protected override void HideBar()
        {
            if (m_progressDialog != null)
            {
                // Without a dialog there is nothing to hide, and none is created just to hide it.
                m_progressDialog.HideDialog();
            }
        }
    }

    /// <summary>
    /// Progress bar shown in the host's status bar.
    /// </summary>
    public class ArcMapStatusBarProgressBar : FogProgressBarBase
    {
        private readonly IStatusBar m_statusBar;

        public ArcMapStatusBarProgressBar(IStatusBar statusBar)
        {
            m_statusBar = statusBar;
            // The status bar's progressor gets the same 0 to Scale range as BarPosition.
            m_statusBar.ProgressBar.MinRange = 0;
            m_statusBar.ProgressBar.MaxRange = Scale;
            m_statusBar.ProgressBar.StepValue = 1;
        }

        protected override void ShowMessage(string message)
        {
            m_statusBar.ProgressBar.Message = message;
        }

        protected override void ShowPosition(int barPosition)
        {
            m_statusBar.ProgressBar.Position = barPosition;
        }

        protected override void ShowBar()
        {
            // An unset Message is shown as empty text.
            m_statusBar.ShowProgressBar(Message ?? string.Empty, 0, Scale, 1, true);
        }

        protected override void HideBar()
        {
            m_statusBar.HideProgressBar();
        }
    }
}
