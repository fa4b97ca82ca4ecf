// Stands in for the ArcObjects library ESRI.ArcGIS.Display (PresetColorRampClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A ramp through preset colours, blended evenly between them.</summary>
    public class PresetColorRampClass : ColorRampBase, IPresetColorRamp
    {
        private readonly Dictionary<int, IColor> m_preset = new Dictionary<int, IColor>();

        public int NumberOfPresetColors { get; set; } = 2;

        public void set_Color(int index, IColor color)
        {
            m_preset[index] = color;
        }

        protected override void Fill()
        {
            int n = NumberOfPresetColors;
            for (int i = 0; i < Size; i++)
            {
                double position = Size == 1 || n < 2 ? 0 : (double)i * (n - 1) / (Size - 1);
                int lower = (int)System.Math.Floor(position);
                int upper = System.Math.Min(n - 1, lower + 1);
                double t = position - lower;
                ToRgb(m_preset.TryGetValue(lower, out var a) ? a : null, out int r1, out int g1, out int b1);
                ToRgb(m_preset.TryGetValue(upper, out var b) ? b : null, out int r2, out int g2, out int b2);
                m_colors.Add(Rgb((int)(r1 + (r2 - r1) * t), (int)(g1 + (g2 - g1) * t), (int)(b1 + (b2 - b1) * t)));
            }
        }
    }
}
