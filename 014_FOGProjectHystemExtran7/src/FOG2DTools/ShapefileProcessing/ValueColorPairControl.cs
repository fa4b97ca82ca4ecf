using System;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    /// <summary>
    /// One row of the class break list: the lower break of a class, the colour the class is drawn
    /// with, and a button that removes the row. The owning form hooks btnRemove and numValue.
    /// </summary>
    internal class ValueColorPairControl : UserControl
    {
        internal readonly NumericUpDown numValue;
        internal readonly Button btnColor;
        internal readonly Button btnRemove;

        public ValueColorPairControl()
        {
            numValue = new NumericUpDown
            {
                Location = new Point(0, 2),
                Width = 110,
                DecimalPlaces = 3,
                Increment = 0.001m,
                Minimum = decimal.MinValue,
                Maximum = decimal.MaxValue
            };
            btnColor = new Button
            {
                Location = new Point(116, 0),
                Size = new Size(60, 24),
                FlatStyle = FlatStyle.Flat
            };
            btnColor.Click += BtnColor_Click;
            btnRemove = new Button
            {
                Location = new Point(182, 0),
                Size = new Size(24, 24),
                Text = "X"
            };
            Controls.Add(numValue);
            Controls.Add(btnColor);
            Controls.Add(btnRemove);
            Size = new Size(208, 26);
            SymbolColor = Color.Blue;
        }

        public double ClassBreak
        {
            get { return (double)numValue.Value; }
            set { numValue.Value = (decimal)value; }
        }

        public Color SymbolColor
        {
            get { return btnColor.BackColor; }
            set { btnColor.BackColor = value; }
        }

        /// <summary>
        /// Lets the user pick the class colour, starting from the current one; cancelling keeps it.
        /// </summary>
        private void BtnColor_Click(object sender, EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = SymbolColor, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SymbolColor = dialog.Color;
                }
            }
        }
    }
}
