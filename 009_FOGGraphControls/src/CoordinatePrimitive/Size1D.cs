using System;
using System.Diagnostics;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Defines height and width in device or physical units.
    /// </summary>
    [DebuggerDisplay("SizeX:{SizeX}")]
    [Serializable]
    public sealed class Size1D
    {
        /// <summary>
        /// Starts with zero size; a zero size used as a divisor gives infinite or NaN results.
        /// </summary>
        public Size1D()
        {
            SizeX = 0;
        }

        /// <summary>
        /// Negative values are stored unchanged.
        /// </summary>
        public Size1D(double x)
        {
            SizeX = x;
        }

        /// <summary>
        /// Width (X направление) in device or physical metrics.
        /// </summary>
        public double SizeX
        {
            get;
            set;
        }

        public override string ToString()
        {
            return SizeX.ToString();
        }
    }
}
