// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ColorRampBase).
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A ramp of colours, made by CreateRamp from its settings.</summary>
    public abstract class ColorRampBase : IColorRamp
    {
        protected readonly List<IColor> m_colors = new List<IColor>();

        public string Name { get; set; }
        public int Size { get; set; } = 2;

        public IEnumColors Colors => new EnumColorsClass(m_colors);

        public IColor get_Color(int index) => m_colors[index];

        public void CreateRamp(out bool ok)
        {
            m_colors.Clear();
            if (Size < 1)
            {
                ok = false;
                return;
            }
            Fill();
            ok = m_colors.Count == Size;
        }

        protected abstract void Fill();

        internal static IColor Rgb(int red, int green, int blue)
        {
            return new RgbColorClass { Red = red, Green = green, Blue = blue };
        }

        internal static void ToRgb(IColor color, out int red, out int green, out int blue)
        {
            int rgb = color?.RGB ?? 0;
            red = rgb & 0xFF;
            green = (rgb >> 8) & 0xFF;
            blue = (rgb >> 16) & 0xFF;
        }
    }
}
