namespace FOG.GraphControls.Controls.TS
{
    using System;

    using ESRI.ArcGIS.Framework;

    using FOG.Common;
    using FOG.Interfaces;

    /// <summary>
    /// Wrapper of FormTimeSeriesViewerContainer for FogDockableWindowWrapper.
    /// </summary>
    internal class TSViewerDockableWindowWrapper : FogDockableWindowWrapper, IFOGTimeViewerWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TSViewerDockableWindowWrapper"/> class.
        /// </summary>
        /// <param name="dockableWindow">Dockable window object.</param>
        public TSViewerDockableWindowWrapper(IDockableWindow dockableWindow)
            : base(dockableWindow)
        {
        }

        #region IFOGTimeViewerWindow Members

        /// <summary>
        /// Gets or sets viewer control.
        /// </summary>
        public ITimeSerieViewerControl ViewerControl
        {
            get
            {
                // This is null when the wrapped window data is not a FormTimeSeriesViewer.
                var form = WindowData as FormTimeSeriesViewer;
                return form != null ? form.Viewer : null;
            }

            set
            {
                var form = WindowData as FormTimeSeriesViewer;

                // remove event subscription
                RemoveEventSubscription();

                // When the window data is not a FormTimeSeriesViewer, the value is dropped
                // silently.
                if (form != null)
                {
                    form.Viewer = value;
                    // As in the dialog, a null value is checked here before subscribing.
                    if (form.Viewer != null)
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
            // The data set is cleared after unsubscribing so that the dockable form, which is
            // reused, does not keep the old series.
            RemoveEventSubscription();

            if (ViewerControl != null)
            {
                ViewerControl.TimeSeriesDataSet = null;
            }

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
                // form.Viewer is checked first so that nothing is unsubscribed from a control that
                // was never set.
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
            // A close request from the viewer goes through CloseWindow, which raises WindowClosing
            // so the collection can remove the window.
            CloseWindow();
        }

        #endregion
    }
}
