// Stands in for the ArcObjects library ESRI.ArcGIS.Display (AlgorithmicColorRampClass).
namespace ESRI.ArcGIS.Display
{
    /// <summary>Blends from one colour to another in RGB or CIE L*a*b*.</summary>
    public class AlgorithmicColorRampClass : ColorRampBase, IAlgorithmicColorRamp
    {
        /// <summary>
        /// Ignored: Fill always blends in CIE L*a*b*, where ArcObjects blends in HSV, Lab or LCh as
        /// set.
        /// </summary>
        public esriColorRampAlgorithm Algorithm { get; set; }
        public IColor FromColor { get; set; }
        public IColor ToColor { get; set; }

        protected override void Fill()
        {
            ToRgb(FromColor, out int r1, out int g1, out int b1);
            ToRgb(ToColor, out int r2, out int g2, out int b2);
            ColorMath.ToLab(r1, g1, b1, out double l1, out double a1, out double bb1);
            ColorMath.ToLab(r2, g2, b2, out double l2, out double a2, out double bb2);
            for (int i = 0; i < Size; i++)
            {
                double t = Size == 1 ? 0 : (double)i / (Size - 1);
                ColorMath.FromLab(l1 + (l2 - l1) * t, a1 + (a2 - a1) * t, bb1 + (bb2 - bb1) * t, out int r, out int g, out int b);
                m_colors.Add(Rgb(r, g, b));
            }
        }
    }
}
