using System.Drawing;
using System.Drawing.Drawing2D;
using FOG.GraphControls.Settings;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// Time series chart of the viewer: it keeps the current time step and gives each series a line
    /// style of its own.
    /// </summary>
    public class TSAdvancedGraphControl : TSGraphControl
    {
        private static readonly Color[] LINE_COLORS =
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown, Color.DarkCyan,
            Color.Magenta, Color.Olive, Color.Black
        };

        private static readonly DashStyle[] LINE_DASH_STYLES = { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot };

        /// <summary>
        /// Time step shown, in seconds from the start of the series.
        /// </summary>
        public long CurrentTimeStep { get; set; }

        /// <summary>
        /// The colours go round first; after all of them the next dash style follows.
        /// </summary>
        public IFOGLineSetting GetNextLineSettings(int index)
        {
            int colorIndex = index % LINE_COLORS.Length;
            int dashIndex = (index / LINE_COLORS.Length) % LINE_DASH_STYLES.Length;
            FOGLineSetting setting = new FOGLineSetting("Line" + index)
            {
                DefaultColor = LINE_COLORS[colorIndex],
                DefaultWidth = 2,
                DefaultDashStyle = LINE_DASH_STYLES[dashIndex]
            };
            setting.DiscardAllValuesToDefaults();
            return setting;
        }
    }
}
