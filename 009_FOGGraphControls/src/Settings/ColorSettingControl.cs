/*
 * A user control that wraps one ColorPicker child. It exposes the picker's Value as Color and
 * re-raises the picker's ValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.GraphControls.Settings
{
    public partial class ColorSettingControl : UserControl
    {
        public ColorSettingControl()
        {
            InitializeComponent();
        }

        public Color Color
        {
            get { return colorControl.Value; }
            set { colorControl.Value = value; }
        }

        public event EventHandler ValueChanged;

        private void ColorControlValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                // The picker is passed on as sender, not this control.
                ValueChanged(sender, e);
            }
        }
    }
}
