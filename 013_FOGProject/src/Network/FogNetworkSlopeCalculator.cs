/*
 * Computes a pipe slope from an upper level, a lower level and a length, as a ratio, in per mille
 * or in percent. The constant -99 marks a slope that cannot be computed, and both scaled forms
 * pass it through unscaled.
 */
namespace FOG.Project.Network
{
    public class FogNetworkSlopeCalculator
    {
        protected const int UNDEFINED_SLOPE = -99;

        /// <summary>
        /// Rounds the per mille value to a whole number and drops its sign; from 10.5 to 10.0 over
        /// 50 gives 0.01, then 10, then 10.
        /// </summary>
        public virtual double CalculateSlopeInFormattedUnits(double fromLevel, double toLevel, double length)
        {
            double slopePrecise = this.CalculateSlopePreciseInPromille(fromLevel, toLevel, length);
            return System.Math.Abs(System.Math.Round(slopePrecise, 0));
        }

        private double CalculateSlopePreciseInPromille(double fromLevel, double toLevel, double length)
        {
            double result = this.CalculateSlopePrecise(fromLevel, toLevel, length);
            // Checked before scaling so the marker is returned as -99 instead of being multiplied.
            if (result == UNDEFINED_SLOPE)
            {
                return UNDEFINED_SLOPE;
            }
            return 1000 * result;
        }

        protected double CalculateSlopePreciseInPercent(double fromLevel, double toLevel, double length)
        {
            double result = this.CalculateSlopePrecise(fromLevel, toLevel, length);
            if (result == UNDEFINED_SLOPE)
            {
                return UNDEFINED_SLOPE;
            }
            return 100 * result;
        }

        /// <summary>
        /// A length of zero or less leaves result at 10000, which exceeds 9.999 and returns -99; so
        /// does any ratio above 9.999. A fall of 2 over 100 returns 0.02. The negated comparison
        /// lets NaN through unchanged.
        /// </summary>
        public double CalculateSlopePrecise(double fromLevel, double toLevel, double length)
        {
            double fallHeight = (fromLevel - toLevel);
            double result = 10000;
            if (length > 0)
            {
                result = fallHeight / length;
            }
            if (!(result > 9.999))
            {
                return result;
            }
            else
            {
                return UNDEFINED_SLOPE;
            }
        }
    }
}
