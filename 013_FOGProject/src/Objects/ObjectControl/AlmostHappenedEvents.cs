using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FOG.Project.GUI;

namespace FOG.Project.Objects.ObjectControl
{
    /// <summary>
    /// Host that manages 'AlmostHappenedEvents'
    /// </summary>
    internal sealed class AlmostHappenedEvents
    {
        /// <summary>
        /// Checked in declaration order; the first button whose bounds contain the click point is
        /// the one recorded.
        /// </summary>
        private readonly Button[] m_buttons;
        private readonly ButtonAlmostClickedEventTracker m_almostClickedEventTracker;
        private System.Threading.Tasks.Task m_updateTask;

        public AlmostHappenedEvents(params Button[] buttons)
        {
            // An empty array is rejected too, even though the exception type names only a null
            // argument.
            if (buttons == null || buttons.Length == 0)
            {
                throw new ArgumentNullException(nameof(buttons));
            }

            m_buttons = buttons;

            m_almostClickedEventTracker = new ButtonAlmostClickedEventTracker();
        }

        public void OnMessage(Message msg)
        {
            try
            {
                // Parent-notify messages arrive here because the click lands on a child button,
                // not on this window.
                if (msg.Msg == 528) //WM_PARENTNOTIFY
                {
                    if (msg.WParam.ToInt32() == 513) //WM_LBUTTONDOWN
                    {
                        // The low word is x and the high word is y, in this window's client
                        // coordinates, matching Button.Bounds. Example: LParam 0x00320064 gives x
                        // 100, y 50.
                        ushort x = (ushort)(msg.LParam.ToInt32() & 0xFFFF);
                        // Cast to ushort so the shift keeps only 16 bits for y.
                        ushort y = (ushort)(msg.LParam.ToInt32() >> 16);
                        var cursorPosition = new Point(x, y);
                        var button = m_buttons.FirstOrDefault(b => b.Bounds.Contains(cursorPosition));
                        if (button != null)
                        {
                            m_almostClickedEventTracker.RegisterAlmostClicked(button);
                        }
                    }
                }
                else if (msg.Msg == 6) //WM_ACTIVATE
                {
                    if (msg.WParam.ToInt32() == 1) //WA_ACTIVE
                    {
                        // Currently a no-op; the pending button is decided by the tracker's
                        // Waiting state alone.
                        m_almostClickedEventTracker.OnWindowActivated();

                        if (m_almostClickedEventTracker.Waiting)
                        {
                            var buttonToReclick = m_almostClickedEventTracker.GetButtonToReclick();
                            // The re-click is queued through BeginInvoke so the handler runs on the
                            // button's UI thread after this message returns. The task is kept so
                            // hit-testing can wait for it.
                            m_updateTask = Task.Factory.StartNew(() => buttonToReclick.BeginInvoke((Action) (() => OnAlmostClicked(buttonToReclick))));
                        }
                    }
                    else
                    {
                        //WA_INACTIVE
                        m_almostClickedEventTracker.OnWindowDeactivated();
                    }
                }
                else if (msg.Msg == 132) //WM_NCHITTEST
                {
                    /* If something happend to the window (e.g. Editor.Stop show a Warning Button) 
                     * we are blocking user-interaction to prevent a stop while edit operation 
                     * is still ongoing
                     */
                    if (m_updateTask != null)
                    {
                        // We are blocking until the re-click is queued (max. 30 sec)
                        using (var w = new WaitCursorHelper())
                        {
                            w.Start(false);
                            // The wait is bounded, so a hung handler blocks input for at most 30
                            // seconds. The task is cleared afterwards even when it is not yet
                            // finished.
                            m_updateTask?.Wait(TimeSpan.FromSeconds(30));
                        }
                        m_updateTask = null;
                    }
                }
            }
            catch (Exception)
            {
                // Do not need to handle, just workaround
            }
        }

        public event EventHandler AlmostClicked;

        private void OnAlmostClicked(Button button)
        {
            AlmostClicked?.Invoke(button, EventArgs.Empty);
        }

        /// <summary>
        /// Capsulates the information representing an 'ButtonAlmostClicked'-Event
        /// </summary>
        private class ButtonAlmostClickedEvent
        {
            /// <summary>
            /// Example: a mouse-down at t=0 and a deactivate at t=1500 ms is replayed, but a
            /// deactivate at t=2500 ms is dropped.
            /// </summary>
            private const int ALMOST_CLICK_EVENT_LIFETIME = 2000; //Milliseconds

            public ButtonAlmostClickedEvent(Button button)
            {
                if (button == null)
                {
                    throw new ArgumentNullException(nameof(button));
                }
                // UTC is used so the lifetime check is unaffected by local clock shifts such as
                // daylight saving.
                Moment = DateTime.UtcNow;
                Button = button;
            }

            /// <summary>
            /// Gets the Moment of event, when it happend
            /// </summary>
            private DateTime Moment { get; }
            
            /// <summary>
            /// Gets the Button which have been clicked (almost clicked)
            /// </summary>
            public Button Button { get; }
            
            /// <summary>
            /// Gets information wether the Event is still valid
            /// </summary>
            public bool IsStillValid => Math.Abs(DateTime.UtcNow.Subtract(Moment).TotalMilliseconds) < ALMOST_CLICK_EVENT_LIFETIME;
        }

        /// <summary>
        /// Manages the Windows Logic of 'Almost-Click'-Events of any given Button-Control
        /// </summary>
        /// <remarks>
        /// An 'Almost-Click'-Event is an logical artifact which describes, that a user tried to click on button while the wrong window was activated and so the click is ignored by windows.
        /// To Circumvent this, we are tracking the last event of mouse-descending on a button-control, if a 'Window-Deactivated'-Action happend maximal 2000 milliseconds afterwards, and hand it out again on the next 'Window-Activated'-Event
        /// </remarks>
        private class ButtonAlmostClickedEventTracker
        {
            /// <summary>
            /// Only the most recent mouse-down is kept; a newer one replaces it.
            /// </summary>
            private ButtonAlmostClickedEvent m_lastClickedOrAlmostClickedButton;
            private Button m_almostClickedButton;

            public void RegisterAlmostClicked(Button button)
            {
                // If we are waiting for 'Almost-Clicked'-Event we resume the process
                m_almostClickedButton = null;
                // Track the 'Almost-Clicked'-Event
                m_lastClickedOrAlmostClickedButton = new ButtonAlmostClickedEvent(button);
            }
            
            public void OnWindowDeactivated()
            {
                // If last almost-clicked not valid any more, we are dearting
                if (m_lastClickedOrAlmostClickedButton == null || !m_lastClickedOrAlmostClickedButton.IsStillValid)
                {
                    m_lastClickedOrAlmostClickedButton = null;
                    return;
                }
                // The button is only armed for replay when deactivation follows the mouse-down
                // within the lifetime.
                m_almostClickedButton = m_lastClickedOrAlmostClickedButton.Button;
            }
            
            public void OnWindowActivated()
            {
            }

            public bool Waiting => m_almostClickedButton != null;

            public Button GetButtonToReclick()
            {
                // Reading the button also clears it, so each almost-click is replayed at most
                // once.
                var buttonToReclick = m_almostClickedButton;
                m_almostClickedButton = null;
                return buttonToReclick;
            }
        }
    }
}
