/*
 * A single double coordinate with value equality and a string form based on X.
 */
using System;
using System.Diagnostics;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Defines coordinates in physical or device situation.
    /// </summary>
    [DebuggerDisplay("X:{X}")]
    [Serializable]
    internal sealed class Point1D
    {
        public Point1D()
        {
            X = 0;
        }

        public Point1D(double value)
        {
            X = value;
        }

        /// <summary>
        /// X-coordinate in device or physical metric values..
        /// </summary>
        public double X
        {
            get;
            set;
        }

        /// <summary>
        /// Equality is exact == on X, so two points with NaN coordinates are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Point1D))
            {
                return false;
            }

            var point = (Point1D)obj;

            return (X == point.X);
        }

        public override int GetHashCode()
        {
            // Hashes X alone, so points equal by X share a hash.
            return X.GetHashCode();
        }

        public override string ToString()
        {
            return X.ToString();
        }
    }
}
