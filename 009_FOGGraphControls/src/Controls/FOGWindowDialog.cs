/*
 * Wraps a control in a modeless Form that is built lazily and rebuilt whenever it is missing or
 * disposed. A user close is cancelled and routed through CloseWindow, which raises WindowClosing
 * and hides the form unless a handler cancels. DisposeWindow unhooks and disposes the form, and
 * the next access builds a fresh one.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls
{
    /// <summary>
    /// A control shown in a modeless dialog as a window of a collection; its data is the control.
    /// Closing the dialog only hides it.
    /// </summary>
    public abstract class FOGWindowDialog : IFogWindow
    {
        private readonly Control m_windowData;
        private Form m_form;

        protected FOGWindowDialog(Control windowData)
        {
            m_windowData = windowData;
            // Fill docking makes the control take the whole client area of the dialog.
            m_windowData.Dock = DockStyle.Fill;
        }

        public event CancelEventHandler WindowClosing;

        public object WindowData
        {
            get { return m_windowData; }
        }

        private Form Form
        {
            get
            {
                // Each rebuilt form gets the same control added again, so the control moves into
                // the newest form.
                if (m_form == null || m_form.IsDisposed)
                {
                    m_form = new Form
                    {
                        Text = m_windowData.Text,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterScreen,
                        Size = new Size(600, 400)
                    };
                    m_form.Controls.Add(m_windowData);
                    m_form.FormClosing += Form_FormClosing;
                }
                return m_form;
            }
        }

        /// <summary>
        /// Reading or setting the caption creates the form if it does not exist yet.
        /// </summary>
        public string WindowCaption
        {
            get { return Form.Text; }
            set { Form.Text = value; }
        }

        public bool IsVisible()
        {
            // Checks the field, not the Form property, so asking about visibility never creates a
            // form.
            return m_form != null && !m_form.IsDisposed && m_form.Visible;
        }

        public void ShowWindow()
        {
            Form.Show();
            // Activate brings the dialog to the front when it is already shown.
            Form.Activate();
        }

        public void CloseWindow()
        {
            // With no live form there is nothing to close, and WindowClosing is not raised.
            if (m_form == null || m_form.IsDisposed)
                return;
            CancelEventArgs args = new CancelEventArgs();
            WindowClosing?.Invoke(this, args);
            if (!args.Cancel)
                m_form.Hide();
        }

        /// <summary>
        /// A dialog is not a dockable window of the host.
        /// </summary>
        public IDockableWindow AsDockable()
        {
            return null;
        }

        public virtual void DisposeWindow()
        {
            if (m_form != null && !m_form.IsDisposed)
            {
                // The handler is removed before disposing so that closing during disposal is not
                // routed back into CloseWindow.
                m_form.FormClosing -= Form_FormClosing;
                m_form.Dispose();
            }
            m_form = null;
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close, such as the title bar button, is intercepted; other reasons like
            // application exit let the form close normally.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            // Cancelling and then hiding keeps the form and its control alive for the next
            // ShowWindow.
            e.Cancel = true;
            CloseWindow();
        }
    }
}
