using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Combo box of the toolbars: code that fills or selects it marks the change as internal, so
    /// handlers can tell it from the user's choice.
    /// </summary>
    public class FOGBaseCombobox : ComboBox
    {
        public FOGBaseCombobox()
        {
        }

        public FOGBaseCombobox(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// True while the program itself changes the selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInternalChange { get; set; }

        /// <summary>
        /// Fits the box to its entries: its width to the longest text, the list width likewise,
        /// and the list height to the number of entries.
        /// </summary>
        public void AutoAdjustControl(bool adjustWidth, bool adjustDropDownWidth, bool adjustDropDownHeight)
        {
            AutoAdjust(this, adjustWidth, adjustDropDownWidth, adjustDropDownHeight);
        }

        internal static void AutoAdjust(ComboBox comboBox, bool adjustWidth, bool adjustDropDownWidth, bool adjustDropDownHeight)
        {
            int textWidth = 0;
            using (Graphics graphics = comboBox.CreateGraphics())
            {
                foreach (object item in comboBox.Items)
                {
                    textWidth = System.Math.Max(textWidth, (int)graphics.MeasureString(comboBox.GetItemText(item), comboBox.Font).Width);
                }
            }
            int width = textWidth + SystemInformation.VerticalScrollBarWidth + 2 * SystemInformation.Border3DSize.Width;
            if (adjustWidth && width > comboBox.Width)
            {
                comboBox.Width = width;
            }
            if (adjustDropDownWidth)
            {
                comboBox.DropDownWidth = System.Math.Max(comboBox.Width, width);
            }
            if (adjustDropDownHeight && comboBox.Items.Count > 0)
            {
                comboBox.MaxDropDownItems = System.Math.Max(1, System.Math.Min(comboBox.Items.Count, 100));
            }
        }
    }
}
