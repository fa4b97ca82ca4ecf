// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RandomColorRampClass).
using System;

namespace ESRI.ArcGIS.Display
{
    /// <summary>Colours of random hue within the saturation and value bounds.</summary>
    public class RandomColorRampClass : ColorRampBase, IRandomColorRamp
    {
        public int MinSaturation { get; set; } = 15;
        public int MaxSaturation { get; set; } = 30;
        public int MinValue { get; set; } = 70;
        public int MaxValue { get; set; } = 100;
        public int StartHue { get; set; }
        public int EndHue { get; set; } = 360;
        public bool UseSeed { get; set; }
        public int Seed { get; set; }

        protected override void Fill()
        {
            var random = UseSeed ? new Random(Seed) : new Random();
            for (int i = 0; i < Size; i++)
            {
                double h = StartHue + random.NextDouble() * (EndHue - StartHue);
                double s = (MinSaturation + random.NextDouble() * (MaxSaturation - MinSaturation)) / 100.0;
                double v = (MinValue + random.NextDouble() * (MaxValue - MinValue)) / 100.0;
                double c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c;
                double r = 0, g = 0, b = 0;
                switch ((int)(h / 60) % 6)
                {
                    case 0: r = c; g = x; break;
                    case 1: r = x; g = c; break;
                    case 2: g = c; b = x; break;
                    case 3: g = x; b = c; break;
                    case 4: r = x; b = c; break;
                    default: r = c; b = x; break;
                }
                m_colors.Add(Rgb((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255)));
            }
        }
    }
}
