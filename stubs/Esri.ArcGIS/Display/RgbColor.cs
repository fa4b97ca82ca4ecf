// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RgbColor).
using System;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A colour held as red, green and blue; RGB packs them as the host does (red in the low byte).</summary>
    public class RgbColor : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public byte Transparency { get; set; } = 255;
        public bool NullColor { get; set; }
        public bool UseWindowsDithering { get; set; }

        public int RGB
        {
            get { return Red | (Green << 8) | (Blue << 16); }
            set
            {
                Red = value & 0xFF;
                Green = (value >> 8) & 0xFF;
                Blue = (value >> 16) & 0xFF;
            }
        }

        public int CMYK
        {
            get
            {
                int c = 255 - Red, m = 255 - Green, y = 255 - Blue;
                int k = Math.Min(c, Math.Min(m, y));
                return ((c - k) << 24) | ((m - k) << 16) | ((y - k) << 8) | k;
            }
            set
            {
                int c = (value >> 24) & 0xFF, m = (value >> 16) & 0xFF, y = (value >> 8) & 0xFF, k = value & 0xFF;
                Red = Math.Max(0, 255 - c - k);
                Green = Math.Max(0, 255 - m - k);
                Blue = Math.Max(0, 255 - y - k);
            }
        }

        public void GetCIELAB(out double l, out double a, out double b)
        {
            ColorMath.ToLab(Red, Green, Blue, out l, out a, out b);
        }

        public void PutCIELAB(double l, double a, double b)
        {
            ColorMath.FromLab(l, a, b, out int red, out int green, out int blue);
            Red = red;
            Green = green;
            Blue = blue;
        }
    }
}
