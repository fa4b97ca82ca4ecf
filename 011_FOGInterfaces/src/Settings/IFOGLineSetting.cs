using System.Drawing;
using System.Drawing.Drawing2D;

namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Colour, width and dash style of a drawn line, each with its default.
    /// </summary>
    public interface IFOGLineSetting
    {
        Color Color { get; set; }

        int Width { get; set; }

        DashStyle DashStyle { get; set; }

        Color DefaultColor { get; set; }

        int DefaultWidth { get; set; }

        DashStyle DefaultDashStyle { get; set; }

        /// <summary>
        /// When set, the line is drawn with an arrow head at its end.
        /// </summary>
        bool AddArrowToEnd { get; set; }
    }
}
