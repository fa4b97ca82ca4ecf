/*
 * Builds a fixed dialog with a prompt, a text box, and OK and Cancel buttons. It is placed just
 * below the anchor control when that control has a window handle, and centred on its parent
 * otherwise. OK closes with DialogResult.OK, but OnFormClosing checks the text through the virtual
 * IsValueValid and cancels the close while the check fails. Subclasses therefore add a check by
 * overriding that one method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Small dialog asking for one text value, shown under the control that asked for it.
    /// </summary>
    public class EnterStringValueForm : Form
    {
        public readonly TextBox valueTextBox;
        protected readonly Label promptLabel;
        protected readonly Button okButton;
        protected readonly Button cancelButton;

        public EnterStringValueForm(string prompt, Control anchorControl)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 80);
            Text = prompt;

            promptLabel = new Label { Text = prompt, Location = new Point(8, 8), AutoSize = true };
            valueTextBox = new TextBox { Location = new Point(8, 26), Width = 284 };
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(136, 52) };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(217, 52) };
            Controls.AddRange(new Control[] { promptLabel, valueTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;

            if (anchorControl != null && anchorControl.IsHandleCreated)
            {
                StartPosition = FormStartPosition.Manual;
                // The form's top-left corner goes to the anchor's bottom-left corner, turned into
                // screen coordinates.
                Location = anchorControl.PointToScreen(new Point(0, anchorControl.Height));
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Whether the value entered may be accepted; the dialog stays open while it may not.
        /// </summary>
        protected virtual bool IsValueValid(string value)
        {
            // The base dialog accepts any text, including an empty one.
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close with OK is checked; every other result, such as Cancel or Escape,
            // closes without a check.
            if (DialogResult == DialogResult.OK && !IsValueValid(valueTextBox.Text))
            {
                e.Cancel = true;
                // Focus and selection let the user retype the rejected value at once.
                valueTextBox.Focus();
                valueTextBox.SelectAll();
            }
            base.OnFormClosing(e);
        }
    }
}
