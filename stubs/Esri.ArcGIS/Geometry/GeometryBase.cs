// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (GeometryBase).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// What every geometry shares: its spatial reference, Z/M awareness, and the topological,
    /// relational and proximity operators, which are computed by NetTopologySuite.
    /// </summary>
    public abstract class GeometryBase : IGeometry, IClone, ITopologicalOperator2, IRelationalOperator, IProximityOperator, IZAware, IMAware, ITransform2D, ESRI.ArcGIS.Geodatabase.ISpatialIndex
    {
        protected ISpatialReference m_spatialReference;

        // The index of a geometry only speeds up the relational operators; these need none.
        public bool AllowIndexing { get; set; }
        public void Invalidate() { }

        public abstract esriGeometryType GeometryType { get; }
        public abstract esriGeometryDimension Dimension { get; }
        public abstract bool IsEmpty { get; }
        public abstract void SetEmpty();

        /// <summary>The vertices, in order; transformations and extents work on them.</summary>
        internal abstract IEnumerable<PointClass> AllVertices();

        internal abstract Nts.Geometry ToNts();

        protected abstract GeometryBase CreateEmptyCopy();

        protected abstract void CopyContentTo(GeometryBase target);

        public virtual ISpatialReference SpatialReference
        {
            get { return m_spatialReference; }
            set { m_spatialReference = value; }
        }

        public virtual IEnvelope Envelope
        {
            get
            {
                var envelope = new EnvelopeClass();
                QueryEnvelope(envelope);
                return envelope;
            }
        }

        public virtual void QueryEnvelope(IEnvelope outEnvelope)
        {
            var points = AllVertices().ToList();
            outEnvelope.SpatialReference = m_spatialReference;
            if (points.Count == 0)
            {
                outEnvelope.SetEmpty();
                return;
            }
            outEnvelope.PutCoords(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
            if (ZAware)
            {
                outEnvelope.ZMin = points.Min(p => p.Z);
                outEnvelope.ZMax = points.Max(p => p.Z);
            }
        }

        /// <summary>
        /// Empty body: longitudes are left as they are, while ArcObjects moves them into the
        /// coordinate system's longitude range.
        /// </summary>
        public void GeoNormalize()
        {
        }

        /// <summary>
        /// Empty body, so the longitude argument is ignored, unlike ArcObjects, which normalizes
        /// the longitudes starting from it.
        /// </summary>
        public void GeoNormalizeFromLongitude(double Longitude)
        {
        }

        /// <summary>
        /// Takes the new spatial reference. Coordinates are kept as they are: the stand-in holds no
        /// projection engine, and the program's data share one coordinate system.
        /// </summary>
        public virtual void Project(ISpatialReference newReferenceSystem)
        {
            m_spatialReference = newReferenceSystem;
        }

        public virtual void SnapToSpatialReference()
        {
            double resolution = SpatialReferenceBase.ResolutionOf(m_spatialReference);
            if (resolution <= 0) return;
            foreach (var p in AllVertices())
            {
                p.SetXY(Math.Round(p.X / resolution) * resolution, Math.Round(p.Y / resolution) * resolution);
            }
        }

        #region IClone

        public virtual IClone Clone()
        {
            GeometryBase copy = CreateEmptyCopy();
            copy.m_spatialReference = m_spatialReference;
            copy.ZAware = ZAware;
            copy.MAware = MAware;
            CopyContentTo(copy);
            return copy;
        }

        public virtual void Assign(IClone src)
        {
            var source = src as GeometryBase;
            if (source == null || source.GetType() != GetType())
                throw new ArgumentException("The source is not a geometry of the same kind.");
            m_spatialReference = source.m_spatialReference;
            ZAware = source.ZAware;
            MAware = source.MAware;
            source.CopyContentTo(this);
        }

        public virtual bool IsEqual(IClone other)
        {
            var geometry = other as GeometryBase;
            if (geometry == null) return false;
            if (ReferenceEquals(this, geometry)) return true;
            if (geometry.GeometryType != GeometryType) return false;
            return ToNts().EqualsExact(geometry.ToNts(), ToleranceOf(this));
        }

        public virtual bool IsIdentical(IClone other)
        {
            return ReferenceEquals(this, other);
        }

        #endregion

        #region IZAware, IMAware

        public bool ZAware { get; set; }

        public bool ZSimple => !ZAware || AllVertices().All(p => !double.IsNaN(p.Z));

        public void DropZs()
        {
            foreach (var p in AllVertices()) p.Z = double.NaN;
        }

        public bool MAware { get; set; }

        public bool MSimple => !MAware || AllVertices().All(p => !double.IsNaN(p.M));

        public void DropMs()
        {
            foreach (var p in AllVertices()) p.M = double.NaN;
        }

        #endregion

        #region ITopologicalOperator

        public virtual IGeometry Boundary => NtsBridge.FromNts(ToNts().Boundary, m_spatialReference);

        private bool? m_knownSimple;

        /// <summary>Whether the geometry is taken as simple: as set, else as computed.</summary>
        public virtual bool IsKnownSimple
        {
            get => m_knownSimple ?? IsSimple;
            set => m_knownSimple = value;
        }

        public bool IsKnownSimple_2
        {
            set => m_knownSimple = value;
        }

        public virtual bool IsSimple
        {
            get
            {
                var nts = ToNts();
                return nts.IsValid && (nts is Nts.IPolygonal || nts.IsSimple);
            }
        }

        public IGeometry Buffer(double distance)
        {
            return NtsBridge.FromNts(ToNts().Buffer(distance), m_spatialReference, esriGeometryDimension.esriGeometry2Dimension);
        }

        public void Clip(IEnvelope clipperEnvelope)
        {
            var clipped = NtsBridge.FromNts(ToNts().Intersection(NtsBridge.ToNts(clipperEnvelope)), m_spatialReference, Dimension) as GeometryBase;
            if (clipped == null || clipped.GetType() != GetType()) SetEmpty();
            else clipped.CopyContentTo(this);
        }

        public void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry)
        {
            var target = (GeometryBase)clippedGeometry;
            var clipped = NtsBridge.FromNts(ToNts().Intersection(NtsBridge.ToNts(clipperEnvelope)), m_spatialReference, Dimension) as GeometryBase;
            if (clipped == null || clipped.GetType() != target.GetType()) target.SetEmpty();
            else clipped.CopyContentTo(target);
        }

        public virtual void ConstructUnion(IEnumGeometry geometries)
        {
            var parts = new List<Nts.Geometry>();
            geometries.Reset();
            for (IGeometry g = geometries.Next(); g != null; g = geometries.Next())
            {
                if (m_spatialReference == null) m_spatialReference = g.SpatialReference;
                parts.Add(NtsBridge.ToNts(g));
            }
            var union = parts.Count == 0 ? NtsBridge.Factory.CreateGeometryCollection() : NetTopologySuite.Operation.Union.UnaryUnionOp.Union(parts);
            var result = NtsBridge.FromNts(union, m_spatialReference, Dimension) as GeometryBase;
            if (result == null || result.GetType() != GetType()) SetEmpty();
            else result.CopyContentTo(this);
        }

        public IGeometry ConvexHull()
        {
            return NtsBridge.FromNts(ToNts().ConvexHull(), m_spatialReference);
        }

        public virtual void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom)
        {
            NtsBridge.Cut(this, cutter, out leftGeom, out rightGeom);
        }

        public IGeometry Difference(IGeometry other)
        {
            return NtsBridge.FromNts(ToNts().Difference(NtsBridge.ToNts(other)), m_spatialReference, Dimension);
        }

        public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            // The result has no more dimensions than the lower of the inputs: a line clipped by a
            // polygon stays a line, whatever dimension is asked for.
            if (resultDimension == esriGeometryDimension.esriGeometry2Dimension && other != null &&
                (other.Dimension == esriGeometryDimension.esriGeometry1Dimension || Dimension == esriGeometryDimension.esriGeometry1Dimension))
                resultDimension = esriGeometryDimension.esriGeometry1Dimension;
            var result = NtsBridge.FromNts(ToNts().Intersection(NtsBridge.ToNts(other)), m_spatialReference, resultDimension);
            // Points found by the intersection of lines or areas come as a multipoint, also a single one.
            if (result is PointClass point && !(this is PointClass))
            {
                var multipoint = new MultipointClass { SpatialReference = m_spatialReference };
                multipoint.AddEmptyPart().Add(point);
                return multipoint;
            }
            return result;
        }

        /// <summary>
        /// Empty body: the geometry is left unchanged, while ArcObjects makes it topologically
        /// correct, for example by fixing ring orientation and removing duplicate vertices and
        /// self-intersections.
        /// </summary>
        public virtual void Simplify()
        {
        }

        public IGeometry SymmetricDifference(IGeometry other)
        {
            return NtsBridge.FromNts(ToNts().SymmetricDifference(NtsBridge.ToNts(other)), m_spatialReference, Dimension);
        }

        public IGeometry Union(IGeometry other)
        {
            return NtsBridge.FromNts(ToNts().Union(NtsBridge.ToNts(other)), m_spatialReference, Dimension);
        }

        /// <summary>
        /// Empty body, unlike ArcObjects, which clips the geometry to the domain of its spatial
        /// reference.
        /// </summary>
        public void ClipToDomain()
        {
        }

        #endregion

        #region IRelationalOperator

        public bool Contains(IGeometry other) => !IsEmpty && !other.IsEmpty && ToNts().Covers(NtsBridge.ToNts(other));
        public bool Crosses(IGeometry other) => !IsEmpty && !other.IsEmpty && ToNts().Crosses(NtsBridge.ToNts(other));
        public bool Disjoint(IGeometry other) => IsEmpty || other.IsEmpty || ToNts().Disjoint(NtsBridge.ToNts(other));
        public bool Equals(IGeometry other) => other != null && (IsEmpty && other.IsEmpty || !IsEmpty && !other.IsEmpty && ToNts().EqualsTopologically(NtsBridge.ToNts(other)));
        public bool Overlaps(IGeometry other) => !IsEmpty && !other.IsEmpty && ToNts().Overlaps(NtsBridge.ToNts(other));
        public bool Relation(IGeometry other, string relationDescription) => ToNts().Relate(NtsBridge.ToNts(other), relationDescription.Trim().Trim('R', 'E', 'L', 'A', 'T', '(', ')', '\'', '"', ' '));
        public bool Touches(IGeometry other) => !IsEmpty && !other.IsEmpty && ToNts().Touches(NtsBridge.ToNts(other));
        public bool Within(IGeometry other) => !IsEmpty && !other.IsEmpty && ToNts().CoveredBy(NtsBridge.ToNts(other));

        #endregion

        #region IProximityOperator

        public double ReturnDistance(IGeometry other)
        {
            return ToNts().Distance(NtsBridge.ToNts(other));
        }

        public IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension)
        {
            var nearest = new PointClass();
            QueryNearestPoint(p, extension, nearest);
            return nearest;
        }

        /// <summary>
        /// The extension argument is ignored and the nearest point always lies on the geometry
        /// itself, while ArcObjects can extend the end segments along their tangents when asked.
        /// </summary>
        public void QueryNearestPoint(IPoint p, esriSegmentExtension extension, IPoint nearest)
        {
            var coordinates = NetTopologySuite.Operation.Distance.DistanceOp.NearestPoints(ToNts(), NtsBridge.ToNts(p));
            nearest.PutCoords(coordinates[0].X, coordinates[0].Y);
            nearest.SpatialReference = m_spatialReference;
        }

        #endregion

        #region ITransform2D

        public void Move(double dx, double dy)
        {
            foreach (var p in AllVertices()) p.SetXY(p.X + dx, p.Y + dy);
        }

        public void MoveVector(ILine v)
        {
            Move(v.ToPoint.X - v.FromPoint.X, v.ToPoint.Y - v.FromPoint.Y);
        }

        public void Rotate(IPoint Origin, double rotationAngle)
        {
            double cos = Math.Cos(rotationAngle), sin = Math.Sin(rotationAngle);
            double ox = Origin.X, oy = Origin.Y;
            foreach (var p in AllVertices())
            {
                double dx = p.X - ox, dy = p.Y - oy;
                p.SetXY(ox + dx * cos - dy * sin, oy + dx * sin + dy * cos);
            }
        }

        public void Scale(IPoint Origin, double sx, double sy)
        {
            double ox = Origin.X, oy = Origin.Y;
            foreach (var p in AllVertices()) p.SetXY(ox + (p.X - ox) * sx, oy + (p.Y - oy) * sy);
        }

        #endregion

        internal static double ToleranceOf(IGeometry geometry)
        {
            var tolerance = geometry.SpatialReference as ISpatialReferenceTolerance;
            return tolerance != null && tolerance.XYTolerance > 0 ? tolerance.XYTolerance : SpatialReferenceBase.DefaultXYTolerance;
        }
    }
}
