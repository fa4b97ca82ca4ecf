using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Text box of the toolbars.
    /// </summary>
    public class FOGBaseTextBox : TextBox
    {
        /// <summary>
        /// Sets name, place, size, visibility and whether it can be used, in one call.
        /// </summary>
        public void SetMainAttributes(string name, int left, int top, int width, int height, bool visible, bool enabled)
        {
            Name = name;
            SetBounds(left, top, width, height);
            Visible = visible;
            Enabled = enabled;
        }

        /// <summary>
        /// Makes the box wide enough for the given number of characters.
        /// </summary>
        public void AutoAdjustSizeToFit(int characterCount)
        {
            using (Graphics graphics = CreateGraphics())
            {
                var text = new string('W', System.Math.Max(1, characterCount));
                Width = (int)graphics.MeasureString(text, Font).Width + Margin.Horizontal + 2 * SystemInformation.Border3DSize.Width;
            }
        }
    }
}
