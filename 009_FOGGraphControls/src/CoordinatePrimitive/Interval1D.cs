using System;
using System.Diagnostics;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Defines location and size of the simple linear interval.
    /// </summary>
    [DebuggerDisplay("Location:{Location},Size:{Size}")]
    [Serializable]
    public sealed class Interval1D
    {
        #region .Ctors

        /// <summary>
        /// Initializes a new instance of the Interval1D class.
        /// </summary>
        public Interval1D()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Interval1D class by location and size.
        /// </summary>
        /// <param name="location">Location in devise units.</param>
        /// <param name="size">Interval size in devise units.</param>
        public Interval1D(int location, int size)
        {
            // Location and Size are stored as given; a negative size is not rejected, and
            // viewports built on it get a negative density.
            Location = location;
            // Size becomes the divisor of the viewport density, so a zero size makes every later
            // conversion divide by zero.
            Size = size;
        }

        #endregion .Ctors

        #region Properties

        /// <summary>
        /// Location in devise units.
        /// </summary>
        public int Location
        {
            get;
            set;
        }

        /// <summary>
        /// Interval size in devise units.
        /// </summary>
        public int Size
        {
            get;
            set;
        }

        #endregion Properties
    }
}
