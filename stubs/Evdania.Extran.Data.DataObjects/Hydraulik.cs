// Stands in for the maker's library Evdania.Extran.Data.DataObjects (the pipe hydraulics its pipe class uses).
using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Full-flow hydraulics of circular pipes after Prandtl-Colebrook (water at 10 °C).</summary>
    public static class Hydraulik
    {
        public const double G = 9.81;

        /// <summary>Kinematic viscosity of water [m²/s].</summary>
        public const double Nu = 1.31e-6;

        /// <summary>
        /// The friction coefficient λ for roughness k [m], diameter d [m] and velocity v [m/s];
        /// v = 0 gives the fully rough value.
        /// </summary>
        public static double Lambda(double k, double d, double v)
        {
            double rau = k / (3.71 * d);
            if (v <= 0)
            {
                double x = -2.0 * Math.Log10(Math.Max(rau, 1e-12));
                return 1.0 / (x * x);
            }
            double re = Math.Abs(v) * d / Nu;
            double lambda = 0.02;
            for (int i = 0; i < 50; i++)
            {
                double x = -2.0 * Math.Log10(2.51 / (re * Math.Sqrt(lambda)) + rau);
                double next = 1.0 / (x * x);
                if (Math.Abs(next - lambda) < 1e-10)
                {
                    return next;
                }
                lambda = next;
            }
            return lambda;
        }

        /// <summary>The roughness k [m] that gives the friction coefficient λ in fully rough flow.</summary>
        public static double RauheitAusLambda(double lambda, double d)
        {
            return 3.71 * d * Math.Pow(10.0, -1.0 / (2.0 * Math.Sqrt(lambda)));
        }

        /// <summary>The full-flow velocity [m/s] for roughness k [m], diameter d [m] and slope j.</summary>
        public static double Vollfuellgeschwindigkeit(double k, double d, double j)
        {
            if (d <= 0 || j <= 0)
            {
                return 0.0;
            }
            double wurzel = Math.Sqrt(2.0 * G * d * j);
            return -2.0 * Math.Log10(2.51 * Nu / (d * wurzel) + k / (3.71 * d)) * wurzel;
        }
    }
}
