/*
 * Axis-aligned rectangle stored as a minimum corner and a size, with the maxima and middles
 * computed from them. An empty flag, set by the default constructor, records whether any extent
 * has been given. Set, the DomainX/DomainY setters and the union methods clear the flag, so a
 * domain grown from empty starts at the first point with zero size and then expands. The zoom
 * methods scale around the middle, capped by MaxSizeX/MaxSizeY. ZoomIn, ZoomOut and Translate move
 * the window. Plain coordinate setters change the values without touching the flag.
 */
using System;
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Rectangle in physical (model) units. A domain made without values is empty until something is
    /// united with it.
    /// </summary>
    [DebuggerDisplay("MinX:{MinX},MinY:{MinY},SizeX:{SizeX},SizeY:{SizeY}")]
    [Serializable]
    public sealed class Domain2D : IDomain2D
    {
        /// <summary>
        /// The domain stays empty until Set, a DomainX/DomainY setter or a union gives it values.
        /// While it is empty, Contains and IsIntersected return false.
        /// </summary>
        private bool m_isEmpty;

        public Domain2D()
        {
            m_isEmpty = true;
            // The caps start at double.MaxValue, so ZoomX/ZoomY are not limited until the caps are
            // set.
            MaxSizeX = double.MaxValue;
            MaxSizeY = double.MaxValue;
        }

        public Domain2D(double minX, double minY, double sizeX, double sizeY)
            : this()
        {
            Set(minX, minY, sizeX, sizeY);
        }

        /// <summary>
        /// A domain of one point.
        /// </summary>
        public Domain2D(double x, double y)
            : this(x, y, 0, 0)
        {
        }

        public Domain2D(IPoint2D location, ISize2D size)
            : this()
        {
            Set(location, size);
        }

        public Domain2D(IPoint2D first, IPoint2D second)
            : this()
        {
            // Gives the box spanning two corners in any order. For example, (5,1) and (2,4) give
            // Min (2,1) and size (3,3).
            UnionWith(first);
            UnionWith(second);
        }

        public Domain2D(IDomain2D domain2D)
            : this()
        {
            // Copying a null or empty domain leaves this one empty.
            Set(domain2D);
        }

        public double MinX { get; set; }

        public double MinY { get; set; }

        public IPoint2D Min
        {
            get { return new Point2D(MinX, MinY); }
            set { MinX = value.X; MinY = value.Y; }
        }

        public double SizeX { get; set; }

        public double SizeY { get; set; }

        public ISize2D Size
        {
            get { return new Size2D(SizeX, SizeY); }
            set { SizeX = value.SizeX; SizeY = value.SizeY; }
        }

        public bool IsEmpty
        {
            get { return m_isEmpty; }
        }

        public double MaxX
        {
            get { return MinX + SizeX; }
            // Setting MaxX keeps MinX and changes the size. A value below MinX gives a negative
            // size.
            set { SizeX = value - MinX; }
        }

        public double MaxY
        {
            get { return MinY + SizeY; }
            set { SizeY = value - MinY; }
        }

        public IPoint2D Max
        {
            get { return new Point2D(MaxX, MaxY); }
            set { MaxX = value.X; MaxY = value.Y; }
        }

        public double MiddleX
        {
            get { return MinX + SizeX / 2; }
            // Keeps the size and moves the minimum. For example, with size 4, setting the middle
            // to 10 gives MinX 8.
            set { MinX = value - SizeX / 2; }
        }

        public double MiddleY
        {
            get { return MinY + SizeY / 2; }
            set { MinY = value - SizeY / 2; }
        }

        public IPoint2D Middle
        {
            get { return new Point2D(MiddleX, MiddleY); }
            set { MiddleX = value.X; MiddleY = value.Y; }
        }

        /// <summary>
        /// Largest size the domain may take.
        /// </summary>
        public double MaxSizeX { get; set; }

        public double MaxSizeY { get; set; }

        public IPoint2D MaxSize
        {
            get { return new Point2D(MaxSizeX, MaxSizeY); }
            set { MaxSizeX = value.X; MaxSizeY = value.Y; }
        }

        public IDomain1D DomainX
        {
            get { return new Domain1D(MinX, SizeX); }
            // Marks the domain non-empty; the MinX and SizeX of the one-dimensional domain map
            // onto the X axis.
            set { MinX = value.MinX; SizeX = value.SizeX; m_isEmpty = false; }
        }

        public IDomain1D DomainY
        {
            get { return new Domain1D(MinY, SizeY); }
            // The one-dimensional domain's MinX and SizeX feed the Y axis here.
            set { MinY = value.MinX; SizeY = value.SizeX; m_isEmpty = false; }
        }

        public void Set(double pointX, double pointY, double sizeX, double sizeY)
        {
            MinX = pointX;
            MinY = pointY;
            SizeX = sizeX;
            SizeY = sizeY;
            m_isEmpty = false;
        }

        public void Set(IPoint2D location, ISize2D size)
        {
            Set(location.X, location.Y, size.SizeX, size.SizeY);
        }

        public void Set(IDomain2D domain2D)
        {
            if (domain2D == null || domain2D.IsEmpty)
            {
                // Only the flag changes; the old coordinates stay in place but no longer count for
                // Contains or IsIntersected.
                m_isEmpty = true;
                return;
            }
            Set(domain2D.MinX, domain2D.MinY, domain2D.SizeX, domain2D.SizeY);
        }

        public bool Contains(double x, double y)
        {
            return !m_isEmpty && x >= MinX && x <= MaxX && y >= MinY && y <= MaxY;
        }

        public bool Contains(IPoint2D point)
        {
            return Contains(point.X, point.Y);
        }

        public bool Contains(IDomain2D testr)
        {
            // Checks both corners against this domain's inclusive bounds; an empty argument is
            // never contained.
            return !testr.IsEmpty && Contains(testr.MinX, testr.MinY) && Contains(testr.MaxX, testr.MaxY);
        }

        public void UnionWith(IDomain2D domain)
        {
            if (domain == null || domain.IsEmpty)
                return;
            UnionWith(domain.MinX, domain.MinY, domain.MaxX, domain.MaxY);
        }

        public void UnionWith(double minX, double minY, double maxX, double maxY)
        {
            UnionWith(minX, minY);
            UnionWith(maxX, maxY);
        }

        public void UnionWith(double x, double y)
        {
            if (m_isEmpty)
            {
                // The first point of an empty domain becomes a zero-size domain located at that
                // point.
                Set(x, y, 0, 0);
                return;
            }
            double minX = Math.Min(MinX, x);
            double minY = Math.Min(MinY, y);
            double maxX = Math.Max(MaxX, x);
            double maxY = Math.Max(MaxY, y);
            // Example: (0,0) with size (2,2) united with (5,-1) gives Min (0,-1), Max (5,2) and
            // size (5,3).
            Set(minX, minY, maxX - minX, maxY - minY);
        }

        public void UnionWith(IPoint2D point)
        {
            if (point != null)
                UnionWith(point.X, point.Y);
        }

        public bool IsIntersected(IDomain2D domain2D)
        {
            // The comparisons are inclusive, so domains that only touch at an edge count as
            // intersecting.
            return !m_isEmpty && !domain2D.IsEmpty &&
                   domain2D.MinX <= MaxX && domain2D.MaxX >= MinX &&
                   domain2D.MinY <= MaxY && domain2D.MaxY >= MinY;
        }

        /// <summary>
        /// Changes the size alpha times around the middle.
        /// </summary>
        public bool Zoom(double alpha)
        {
            // ZoomY runs only if ZoomX succeeded. Both fail only for alpha <= 0, so on failure
            // nothing has changed.
            return ZoomX(alpha) && ZoomY(alpha);
        }

        public bool ZoomX(double alpha)
        {
            if (alpha <= 0)
                return false;
            double middle = MiddleX;
            // The middle is kept and the new size is capped. For example, MinX 0 with size 10 and
            // alpha 2 gives size 20 and MinX -5.
            SizeX = Math.Min(SizeX * alpha, MaxSizeX);
            MiddleX = middle;
            return true;
        }

        public bool ZoomY(double alpha)
        {
            if (alpha <= 0)
                return false;
            double middle = MiddleY;
            SizeY = Math.Min(SizeY * alpha, MaxSizeY);
            MiddleY = middle;
            return true;
        }

        /// <summary>
        /// The domain becomes the given one.
        /// </summary>
        public bool ZoomIn(IDomain2D domain2D)
        {
            // A null argument or one without positive size is refused. Set does not apply the
            // MaxSize caps.
            if (domain2D == null || domain2D.SizeX <= 0 || domain2D.SizeY <= 0)
                return false;
            Set(domain2D);
            return true;
        }

        /// <summary>
        /// What was shown over the whole domain is shown over the given part of it.
        /// </summary>
        public bool ZoomOut(IDomain2D domain2D)
        {
            if (domain2D == null || domain2D.SizeX <= 0 || domain2D.SizeY <= 0 || SizeX <= 0 || SizeY <= 0)
                return false;
            // Scales so that the current view maps onto the given part. For example, (0,0,10,10)
            // with the part (2,2,5,5) gives k = 2, Min (-4,-4) and size (20,20), and the old
            // domain sits at the part's relative place in it.
            double kx = SizeX / domain2D.SizeX;
            double ky = SizeY / domain2D.SizeY;
            Set(MinX - (domain2D.MinX - MinX) * kx, MinY - (domain2D.MinY - MinY) * ky, SizeX * kx, SizeY * ky);
            return true;
        }

        public bool ZoomToSize(ISize2D size)
        {
            // A zero size is accepted. The MaxSize caps are not applied, and the middle is kept.
            if (size == null || size.SizeX < 0 || size.SizeY < 0)
                return false;
            IPoint2D middle = Middle;
            SizeX = size.SizeX;
            SizeY = size.SizeY;
            Middle = middle;
            return true;
        }

        public bool Translate(IPoint2D fromPoint, IPoint2D toPoint)
        {
            // Shifts the domain by the offset from fromPoint to toPoint.
            return Translate(toPoint.X - fromPoint.X, toPoint.Y - fromPoint.Y);
        }

        public bool Translate(double intervalX, double intervalY)
        {
            // Only the minimum moves, so the size is kept. The method always returns true.
            MinX += intervalX;
            MinY += intervalY;
            return true;
        }
    }
}
