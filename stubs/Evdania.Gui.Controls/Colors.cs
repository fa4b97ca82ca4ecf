// Stands in for the maker's library Evdania.Gui.Controls (classes EvdaniaColor and QualtitaveColorPalette).
using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Gui.Controls
{
    /// <summary>A colour of the maker's palettes.</summary>
    public class EvdaniaColor
    {
        public EvdaniaColor(Color color)
        {
            Color = color;
        }

        public EvdaniaColor(int argb)
            : this(Color.FromArgb(argb))
        {
        }

        public Color Color { get; private set; }

        /// <summary>Colours that are easy to tell apart, strongest first.</summary>
        public static IEnumerable<EvdaniaColor> GetDistinguishableColors()
        {
            foreach (Color c in QualtitaveColorPalette.Colors)
            {
                yield return new EvdaniaColor(c);
            }
        }

        public static implicit operator Color(EvdaniaColor color)
        {
            return color.Color;
        }
    }

    /// <summary>Qualitative colour palette: GetNextColor hands out its colours in turn, starting again after the last.</summary>
    public class QualtitaveColorPalette
    {
        internal static readonly Color[] Colors =
        {
            Color.FromArgb(31, 119, 180), Color.FromArgb(255, 127, 14), Color.FromArgb(44, 160, 44), Color.FromArgb(214, 39, 40),
            Color.FromArgb(148, 103, 189), Color.FromArgb(140, 86, 75), Color.FromArgb(227, 119, 194), Color.FromArgb(127, 127, 127),
            Color.FromArgb(188, 189, 34), Color.FromArgb(23, 190, 207)
        };

        private int _next;

        public Color GetNextColor()
        {
            Color color = Colors[_next % Colors.Length];
            _next++;
            return color;
        }

        public void Reset()
        {
            _next = 0;
        }
    }
}
