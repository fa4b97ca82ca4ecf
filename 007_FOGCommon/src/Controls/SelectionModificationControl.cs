/*
 * Builds four small buttons in a non-wrapping flow panel and forwards each click as one of four
 * events, always sent with this control as sender and empty arguments. The restore button starts
 * hidden and is shown only while RestoreSelectionEnabled is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>
    /// A row of buttons that change a list's selection: select all, select none, invert and
    /// (when enabled) restore. The owner does the work in the click events.
    /// </summary>
    public class SelectionModificationControl : UserControl
    {
        private readonly Button m_selectAllButton;
        private readonly Button m_selectNoneButton;
        private readonly Button m_invertSelectionButton;
        private readonly Button m_restoreSelectionButton;
        private bool m_restoreSelectionEnabled;

        public event EventHandler SelectAllClick;
        public event EventHandler SelectNoneClick;
        public event EventHandler InvertSelectionClick;
        public event EventHandler RestoreSelectionClick;

        public SelectionModificationControl()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoSize = true };
            // Each lambda reads the event field when the click happens, so handlers added after
            // construction are still called.
            m_selectAllButton = CreateButton("+", (s, e) => Raise(SelectAllClick));
            m_selectNoneButton = CreateButton("-", (s, e) => Raise(SelectNoneClick));
            m_invertSelectionButton = CreateButton("±", (s, e) => Raise(InvertSelectionClick));
            m_restoreSelectionButton = CreateButton("↺", (s, e) => Raise(RestoreSelectionClick));
            panel.Controls.AddRange(new Control[] { m_selectAllButton, m_selectNoneButton, m_invertSelectionButton, m_restoreSelectionButton });
            Controls.Add(panel);
            // This goes through the property, not the field, so the restore button is really
            // hidden from the start; setting the field alone would leave it visible.
            RestoreSelectionEnabled = false;
        }

        /// <summary>
        /// Shows the button that restores the former selection.
        /// </summary>
        [DefaultValue(false)]
        public bool RestoreSelectionEnabled
        {
            get { return m_restoreSelectionEnabled; }
            set
            {
                m_restoreSelectionEnabled = value;
                // Only visibility changes: the button and its click wiring stay in the panel, and
                // the flow layout simply leaves a hidden button out of the row.
                m_restoreSelectionButton.Visible = value;
            }
        }

        [DefaultValue(null)]
        public string ToolTip { get; set; }

        private static Button CreateButton(string text, EventHandler click)
        {
            // The fixed 28 by 23 size with one-pixel margins keeps the symbol buttons small and
            // equal.
            var button = new Button { Text = text, Width = 28, Height = 23, Margin = new Padding(1) };
            button.Click += click;
            return button;
        }

        private void Raise(EventHandler handler)
        {
            // The event is null while nobody is subscribed, and the click then does nothing.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
