/*
 * Keeps a one-axis interval as a minimum and a size, with the maximum and middle derived from
 * them, and grows or rescales it in place. An empty flag, set only by the parameterless
 * constructor and cleared by the first union, makes Contains and IsIntersected false. The union
 * and zoom methods change MinX and SizeX and return this or a success flag.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Interval on one axis in physical (model) units. A domain made without values is empty until
    /// something is united with it.
    /// </summary>
    [DebuggerDisplay("MinX:{MinX},SizeX:{SizeX}")]
    [Serializable]
    public sealed class Domain1D : IDomain1D
    {
        /// <summary>
        /// False for domains built from values, even with a zero size; only the parameterless
        /// constructor starts empty.
        /// </summary>
        private bool m_isEmpty;

        public Domain1D()
        {
            m_isEmpty = true;
        }

        public Domain1D(double minX, double sizeX)
        {
            MinX = minX;
            SizeX = sizeX;
        }

        public Domain1D(IDomain1D domain)
            : this(domain.MinX, domain.SizeX)
        {
        }

        public bool IsEmpty
        {
            get { return m_isEmpty; }
        }

        public double MinX { get; set; }

        public double SizeX { get; set; }

        public double MaxX
        {
            get { return MinX + SizeX; }
            set { SizeX = value - MinX; }
        }

        public double MiddleX
        {
            get { return MinX + SizeX / 2; }
            set { MinX = value - SizeX / 2; }
        }

        public bool Contains(double x)
        {
            return !m_isEmpty && x >= MinX && x <= MaxX;
        }

        public bool Contains(IDomain1D domain1D)
        {
            return Contains(domain1D.MinX) && Contains(domain1D.MaxX);
        }

        public bool IsIntersected(IDomain1D domain1D)
        {
            // Shared end points count as intersecting: [0,2] and [2,5] intersect.
            return !m_isEmpty && domain1D.MinX <= MaxX && domain1D.MaxX >= MinX;
        }

        public IDomain1D UnionWith(IDomain1D domain1D)
        {
            // Emptiness is only checked on Domain1D; any other IDomain1D argument is united by its
            // two ends.
            if (domain1D == null || (domain1D is Domain1D other && other.IsEmpty))
                return this;
            UnionWith(domain1D.MinX);
            return UnionWith(domain1D.MaxX);
        }

        public IDomain1D UnionWith(double x)
        {
            if (m_isEmpty)
            {
                MinX = x;
                SizeX = 0;
                m_isEmpty = false;
                return this;
            }
            // Both bounds are taken before MinX changes, since MaxX is derived from it; e.g. MinX
            // 2, SizeX 3 with x 7 gives MinX 2, SizeX 5.
            double min = Math.Min(MinX, x);
            double max = Math.Max(MaxX, x);
            MinX = min;
            SizeX = max - min;
            return this;
        }

        /// <summary>
        /// Changes the size alpha times around the middle.
        /// </summary>
        public bool Zoom(double alpha)
        {
            if (alpha <= 0)
                return false;
            return ZoomToSize(SizeX * alpha);
        }

        public bool ZoomToSize(double size)
        {
            if (size < 0)
                return false;
            // The middle is read before the size changes because MiddleX depends on SizeX; e.g.
            // MinX 0, SizeX 10 zoomed by 0.5 gives SizeX 5, MinX 2.5.
            double middle = MiddleX;
            SizeX = size;
            MiddleX = middle;
            return true;
        }

        public bool ZoomIn(IDomain1D domain1D)
        {
            if (domain1D == null || domain1D.SizeX <= 0)
                return false;
            MinX = domain1D.MinX;
            SizeX = domain1D.SizeX;
            return true;
        }

        /// <summary>
        /// The current interval shrinks into the given one: what was shown over the whole interval is shown
        /// over the given part.
        /// </summary>
        public bool ZoomOut(IDomain1D domain1D)
        {
            if (domain1D == null || domain1D.SizeX <= 0 || SizeX <= 0)
                return false;
            // E.g. current [0,10] and part [2,4]: k is 5, giving MinX -10 and SizeX 50, so the old
            // interval sits at 20–40% of the new one, as [2,4] did in [0,10].
            double k = SizeX / domain1D.SizeX;
            MinX = MinX - (domain1D.MinX - MinX) * k;
            SizeX = SizeX * k;
            return true;
        }

        /// <summary>
        /// Changes the size by the ratio to/from around the middle.
        /// </summary>
        public bool Scale(double from, double to)
        {
            if (from == 0)
                return false;
            // A ratio of zero or below is refused by Zoom.
            return Zoom(to / from);
        }
    }
}
