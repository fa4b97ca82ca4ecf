// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ColorMath).
using System;

namespace ESRI.ArcGIS.Display
{
    /// <summary>CIE L*a*b* conversions (D65 white) used to blend colour ramps.</summary>
    internal static class ColorMath
    {
        public static void ToLab(int red, int green, int blue, out double l, out double a, out double b)
        {
            double r = Linear(red / 255.0), g = Linear(green / 255.0), bl = Linear(blue / 255.0);
            double x = (r * 0.4124 + g * 0.3576 + bl * 0.1805) / 0.95047;
            double y = r * 0.2126 + g * 0.7152 + bl * 0.0722;
            double z = (r * 0.0193 + g * 0.1192 + bl * 0.9505) / 1.08883;
            double fx = F(x), fy = F(y), fz = F(z);
            l = 116 * fy - 16;
            a = 500 * (fx - fy);
            b = 200 * (fy - fz);
        }

        public static void FromLab(double l, double a, double b, out int red, out int green, out int blue)
        {
            double fy = (l + 16) / 116, fx = fy + a / 500, fz = fy - b / 200;
            double x = FInv(fx) * 0.95047, y = FInv(fy), z = FInv(fz) * 1.08883;
            double r = x * 3.2406 + y * -1.5372 + z * -0.4986;
            double g = x * -0.9689 + y * 1.8758 + z * 0.0415;
            double bl = x * 0.0557 + y * -0.2040 + z * 1.0570;
            red = Clamp(Gamma(r));
            green = Clamp(Gamma(g));
            blue = Clamp(Gamma(bl));
        }

        private static double Linear(double c) => c <= 0.04045 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        private static double Gamma(double c) => c <= 0.0031308 ? 12.92 * c : 1.055 * Math.Pow(c, 1 / 2.4) - 0.055;
        private static double F(double t) => t > 0.008856 ? Math.Pow(t, 1.0 / 3) : 7.787 * t + 16.0 / 116;
        private static double FInv(double t) => t * t * t > 0.008856 ? t * t * t : (t - 16.0 / 116) / 7.787;
        private static int Clamp(double c) => (int)Math.Round(Math.Max(0, Math.Min(255, c * 255)));
    }
}
