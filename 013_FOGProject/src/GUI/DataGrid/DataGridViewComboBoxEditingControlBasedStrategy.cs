/*
 * Lets a data grid combo box editing control accept free text. Hooking a control switches it to an
 * editable drop-down style and attaches three handlers. On validation, typed text is added to the
 * item list, and each drop-down opening is raised again through ComboboxDropDownOpened. The
 * handlers detach themselves once the control is hidden, so a later call to
 * UpdateOpeningComboboxControl starts without handlers left over from an earlier edit.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public abstract class DataGridViewComboBoxEditingControlBasedStrategy
    {
        public void UpdateOpeningComboboxControl(DataGridViewComboBoxEditingControl control)
        {
            // DropDown style makes the text part editable, so users can type values that are not
            // in the list.
            control.DropDownStyle = ComboBoxStyle.DropDown;
            control.VisibleChanged += OnColumnComboboxVisibleChanged;
            control.DropDown += OnColumnComboboxDropDown;
            control.Validating += OnColumnComboboxValidating;
        }

        private void OnColumnComboboxValidating(object sender, CancelEventArgs e)
        {
            // by default we accept any values typed by user
            SelectNewTextInComboboxList((ComboBox)sender, ((ComboBox)sender).Text);
            // Validation is never cancelled, so focus can always leave the cell whatever was
            // typed.
            e.Cancel = false;
        }

        private void OnColumnComboboxVisibleChanged(object sender, EventArgs e)
        {
            // Only hiding ends the hookup; becoming visible keeps the handlers in place.
            if (((ComboBox)sender).Visible)
            {
                return;
            }

            // unsubscribe from events when combobox is invisible
            ((ComboBox)sender).VisibleChanged -= OnColumnComboboxVisibleChanged;
            ((ComboBox)sender).DropDown -= OnColumnComboboxDropDown;
            ((ComboBox)sender).Validating -= OnColumnComboboxValidating;
        }

        private void OnColumnComboboxDropDown(object sender, EventArgs e)
        {
            OnComboboxDropDownOpened((ComboBox)sender);
        }

        public void SelectNewText(ComboBox sender, string text)
        {
            SelectNewTextInComboboxList(sender, text);
            // The list is updated first, so the text being set already exists among the items.
            sender.Text = text;
            sender.DroppedDown = false;
        }

        protected virtual void SelectNewTextInComboboxList(ComboBox sender, string text)
        {
            // Known text is left alone and SelectedIndex is not changed; for items {"A","B"} and
            // text "C", Add returns 2 and index 2 is selected.
            if (!sender.Items.Contains(text))
            {
                int newIndex = sender.Items.Add(text);
                sender.SelectedIndex = newIndex;
            }
        }

        public event EventHandler ComboboxDropDownOpened;

        private void OnComboboxDropDownOpened(ComboBox sender)
        {
            // The combo box itself is passed as sender to subscribers.
            if (ComboboxDropDownOpened != null)
            {
                ComboboxDropDownOpened(sender, EventArgs.Empty);
            }
        }
    }
}
