using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Drop-down list of named values: shows the names, gives back the value of the selected
    /// entry.
    /// </summary>
    public class FOGKeyValueCombobox : ComboBox
    {
        private sealed class NamedItem
        {
            public string Name;
            public object Value;

            public override string ToString()
            {
                return Name;
            }
        }

        public FOGKeyValueCombobox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public FOGKeyValueCombobox(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public void AddNamedItem(string name, object value)
        {
            Items.Add(new NamedItem { Name = name, Value = value });
        }

        /// <summary>
        /// Value of the selected entry; null when nothing is selected.
        /// </summary>
        public object GetSelectedValue()
        {
            var item = SelectedItem as NamedItem;
            return item == null ? null : item.Value;
        }

        /// <summary>
        /// Selects the first entry with that value; returns false (and selects nothing) when no
        /// entry has it.
        /// </summary>
        public bool SelectItemByValue(object value)
        {
            var item = Items.OfType<NamedItem>().FirstOrDefault(i => Equals(i.Value, value));
            SelectedItem = item;
            return item != null;
        }

        /// <summary>
        /// Selects the first entry, if there is one.
        /// </summary>
        public void SelectFirstItem()
        {
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Widens the list (not the box) so the longest name fits.
        /// </summary>
        public void AutoAdjustSizeToFit()
        {
            int width = Width;
            using (var graphics = CreateGraphics())
            {
                foreach (var item in Items)
                {
                    width = System.Math.Max(width, (int)graphics.MeasureString(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
                }
            }
            DropDownWidth = width;
        }

        /// <summary>
        /// Fits the box, its list width and its list height to the entries.
        /// </summary>
        public void AutoAdjustControl(bool adjustWidth, bool adjustDropDownWidth, bool adjustDropDownHeight)
        {
            FOGBaseCombobox.AutoAdjust(this, adjustWidth, adjustDropDownWidth, adjustDropDownHeight);
        }
    }
}
