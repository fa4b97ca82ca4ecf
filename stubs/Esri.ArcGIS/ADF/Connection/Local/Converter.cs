// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.Connection.Local (Converter).
using System.Drawing;

namespace ESRI.ArcGIS.ADF.Connection.Local
{
    /// <summary>Converts between .NET drawing values and the host's font and colour objects.</summary>
    public static class Converter
    {
        /// <summary>The host's font object for a .NET font: here a copy of the font itself.</summary>
        public static object ToStdFont(Font font)
        {
            return font == null ? null : (Font)font.Clone();
        }

        public static Font FromStdFont(object stdFont)
        {
            return stdFont as Font;
        }

        public static int ToRGBColor(Color color)
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }

        public static Color FromRGBColor(int rgb)
        {
            return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }
    }
}
