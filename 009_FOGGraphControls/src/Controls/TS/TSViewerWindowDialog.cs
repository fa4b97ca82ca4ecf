namespace FOG.GraphControls.Controls.TS
{
    using System;

    using FOG.Common;
    using FOG.Interfaces;

    /// <summary>
    /// Dialog wrapper for <see cref="FormTimeSeriesViewer"/> control.
    /// </summary>
    internal class TSViewerWindowDialog : FOGWindowDialog, IFOGTimeViewerWindow
    {
        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TSViewerWindowDialog"/> class.
        /// </summary>
        public TSViewerWindowDialog()
            : base(new FormTimeSeriesViewer())
        {
        }

        #endregion

        #region IFOGTimeViewerWindow Members

        /// <summary>
        /// Gets or sets viewer control.
        /// </summary>
        public ITimeSerieViewerControl ViewerControl
        {
            get
            {
                // This is null when the window data is not a FormTimeSeriesViewer.
                var form = WindowData as FormTimeSeriesViewer;
                return form != null ? form.Viewer : null;
            }

            set
            {
                var form = WindowData as FormTimeSeriesViewer;
                if (form != null)
                {
                    // remove event subscription
                    RemoveEventSubscription();

                    form.Viewer = value;
                    // Null is accepted; it clears the viewer without adding a subscription.
                    if (value != null)
                    {
                        form.Viewer.OnWindowCloseRequested += Viewer_OnWindowCloseRequested;
                    }
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Disposes window.
        /// </summary>
        public override void DisposeWindow()
        {
            RemoveEventSubscription();
            // The subscription is removed before the base dispose, while the form and its viewer
            // can still be reached.
            base.DisposeWindow();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Removes event subscription.
        /// </summary>
        private void RemoveEventSubscription()
        {
            try
            {
                // remove event subscription
                var form = WindowData as FormTimeSeriesViewer;
                if (form != null && form.Viewer != null)
                {
                    form.Viewer.OnWindowCloseRequested -= Viewer_OnWindowCloseRequested;
                }
            }
            catch
            {
                // just ignore.
            }
        }

        /// <summary>
        /// The viewer tries to close.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Viewer_OnWindowCloseRequested(object sender, EventArgs e)
        {
            // The close goes through CloseWindow, which raises WindowClosing so the owning
            // collection unsubscribes and removes this dialog.
            CloseWindow();
        }

        #endregion
    }
}
