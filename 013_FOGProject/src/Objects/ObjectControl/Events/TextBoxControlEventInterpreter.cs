/*
 * Reports a TextBox change only when the box loses focus after its text was edited, so typing does
 * not raise a change per keystroke; edited boxes are remembered by name between TextChanged and
 * Leave.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    internal class TextBoxControlEventInterpreter : ControlEventInterpreter<TextBox>
    {
        /// <summary>
        /// Keyed by control name, so two text boxes sharing a name share one pending entry.
        /// </summary>
        private readonly List<string> m_changedTextboxes = new List<string>();

        public override void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy)
        {
            var textBox = controlStrategy.Control;
            textBox.TextChanged += OnTextChanged;
            textBox.Leave += OnLeave;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (IgnoreAllChangeEvents)
            {
                return;
            }

            var textBox = (Control) sender;
            if (!m_changedTextboxes.Contains(textBox.Name))
            {
                m_changedTextboxes.Add(textBox.Name);
            }
        }

        private void OnLeave(object sender, EventArgs e)
        {
            if (IgnoreAllChangeEvents)
            {
                return;
            }

            var control = sender as Control;

            // Remove both clears the pending entry and tells whether there was one; a sender that
            // is not a TextBox skips this check and goes straight to OnDataChanged.
            if (control is TextBox && !m_changedTextboxes.Remove(control.Name))
            {
                // Do not trigger OnDataChanged, if TextBox loses focus without changes
                return;
            }

            OnDataChanged(control);
        }
    }
}
