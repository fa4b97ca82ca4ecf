// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (CurveBase).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// What paths, rings, polylines and polygons share: vertices in one or more parts, read as
    /// points or as straight segments, and measured along their length.
    /// </summary>
    public abstract class CurveBase : GeometryBase, ICurve, IPointCollection4, ISegmentCollection, IHitTest
    {
        /// <summary>The vertex lists of the parts, live.</summary>
        internal abstract IList<List<PointClass>> PartLists { get; }

        /// <summary>Adds an empty part and returns its vertex list.</summary>
        internal abstract List<PointClass> AddEmptyPart();

        internal virtual bool ClosedParts => false;

        public override bool IsEmpty => PartLists.All(p => p.Count == 0);

        internal override IEnumerable<PointClass> AllVertices()
        {
            return PartLists.SelectMany(p => p).ToList();
        }

        internal void Adopt(PointClass p)
        {
            if (p.SpatialReference == null) p.SpatialReference = m_spatialReference;
        }

        #region ICurve

        public IPoint FromPoint
        {
            get
            {
                var part = PartLists.FirstOrDefault(p => p.Count > 0);
                return part == null ? new PointClass() : part[0].Copy();
            }
            set
            {
                var part = PartLists.FirstOrDefault(p => p.Count > 0) ?? AddEmptyPart();
                var point = PointClass.From(value);
                if (part.Count == 0) part.Add(point);
                else part[0] = point;
                if (ClosedParts && part.Count > 1) part[part.Count - 1] = point.Copy();
            }
        }

        public IPoint ToPoint
        {
            get
            {
                var part = PartLists.LastOrDefault(p => p.Count > 0);
                return part == null ? new PointClass() : part[part.Count - 1].Copy();
            }
            set
            {
                var part = PartLists.LastOrDefault(p => p.Count > 0) ?? AddEmptyPart();
                var point = PointClass.From(value);
                if (part.Count < 2) part.Add(point);
                else part[part.Count - 1] = point;
                if (ClosedParts && part.Count > 1) part[0] = point.Copy();
            }
        }

        public virtual bool IsClosed
        {
            get
            {
                var parts = PartLists.Where(p => p.Count > 0).ToList();
                return parts.Count > 0 && parts.All(p => p.Count > 2 && Same(p[0], p[p.Count - 1]));
            }
        }

        public double Length => PartLists.Sum(p => CurveMath.Length(p));

        public void QueryFromPoint(IPoint from)
        {
            var p = FromPoint;
            from.PutCoords(p.X, p.Y);
            from.Z = p.Z;
            from.SpatialReference = m_spatialReference;
        }

        public void QueryToPoint(IPoint to)
        {
            var p = ToPoint;
            to.PutCoords(p.X, p.Y);
            to.Z = p.Z;
            to.SpatialReference = m_spatialReference;
        }

        public void QueryPoint(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            var line = CurveMath.Concatenate(PartLists);
            double distance = asRatio ? DistanceAlongCurve * Length : DistanceAlongCurve;
            CurveMath.PointAt(line, distance, extension, out double x, out double y);
            outPoint.PutCoords(x, y);
            outPoint.SpatialReference = m_spatialReference;
        }

        public void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint, ref double DistanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            var line = CurveMath.Concatenate(PartLists);
            // The extension argument is ignored, so the nearest point is always on the curve
            // itself. ArcObjects may extend the end segments as asked.
            CurveMath.Nearest(line, inPoint.X, inPoint.Y, out double x, out double y, out double along, out double from, out bool right);
            outPoint.PutCoords(x, y);
            outPoint.SpatialReference = m_spatialReference;
            double length = Length;
            DistanceAlongCurve = asRatio ? (length > 0 ? along / length : 0) : along;
            distanceFromCurve = from;
            bRightSide = right;
        }

        public void QueryTangent(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, double Length, ILine tangent)
        {
            // The extension argument is ignored here, unlike ArcObjects, which can extend the
            // curve past its ends.
            var line = CurveMath.Concatenate(PartLists);
            double distance = asRatio ? DistanceAlongCurve * this.Length : DistanceAlongCurve;
            CurveMath.DirectionAt(line, distance, out double x, out double y, out double dx, out double dy);
            tangent.PutCoords(PointClass.At(x, y, m_spatialReference), PointClass.At(x + dx * Length, y + dy * Length, m_spatialReference));
        }

        public void QueryNormal(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, double Length, ILine normal)
        {
            // As in QueryTangent, the extension argument is ignored.
            var line = CurveMath.Concatenate(PartLists);
            double distance = asRatio ? DistanceAlongCurve * this.Length : DistanceAlongCurve;
            CurveMath.DirectionAt(line, distance, out double x, out double y, out double dx, out double dy);
            // The normal points to the right of the curve's direction.
            normal.PutCoords(PointClass.At(x, y, m_spatialReference), PointClass.At(x + dy * Length, y - dx * Length, m_spatialReference));
        }

        public void GetSubcurve(double fromDistance, double toDistance, bool asRatio, out ICurve outSubcurve)
        {
            double length = Length;
            double from = asRatio ? fromDistance * length : fromDistance;
            double to = asRatio ? toDistance * length : toDistance;
            var points = CurveMath.Subline(CurveMath.Concatenate(PartLists), from, to);
            var result = new PolylineClass();
            result.SpatialReference = m_spatialReference;
            var part = result.AddEmptyPart();
            part.AddRange(points.Select(p => PointClass.At(p.X, p.Y, m_spatialReference)));
            outSubcurve = result;
        }

        public virtual void ReverseOrientation()
        {
            var parts = PartLists;
            foreach (var part in parts) part.Reverse();
            var reversed = parts.Reverse().ToList();
            for (int i = 0; i < parts.Count; i++) parts[i] = reversed[i];
        }

        #endregion

        #region IPolycurve

        /// <summary>
        /// maxDeviation is ignored. Only straight segments are split, as the stub holds no true
        /// curves.
        /// </summary>
        public void Densify(double maxSegmentLength, double maxDeviation)
        {
            if (maxSegmentLength <= 0) return;
            foreach (var part in PartLists)
            {
                var densified = new List<PointClass>();
                for (int i = 0; i < part.Count; i++)
                {
                    if (i > 0)
                    {
                        var a = part[i - 1];
                        var b = part[i];
                        double d = Distance(a, b);
                        int steps = (int)Math.Ceiling(d / maxSegmentLength);
                        for (int s = 1; s < steps; s++)
                        {
                            double t = (double)s / steps;
                            densified.Add(PointClass.At(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, m_spatialReference));
                        }
                    }
                    densified.Add(part[i]);
                }
                part.Clear();
                part.AddRange(densified);
            }
        }

        public void Generalize(double maxAllowableOffset)
        {
            foreach (var part in PartLists)
            {
                if (part.Count < 3) continue;
                var line = NtsBridge.Factory.CreateLineString(part.Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray());
                var simplified = NetTopologySuite.Simplify.DouglasPeuckerLineSimplifier.Simplify(line.Coordinates, maxAllowableOffset);
                part.Clear();
                part.AddRange(simplified.Select(c => PointClass.At(c.X, c.Y, m_spatialReference)));
            }
        }

        /// <summary>
        /// This stub does nothing, whereas ArcObjects replaces the curve with Bézier curves that
        /// stay within the offset.
        /// </summary>
        public void Smooth(double maxAllowableOffset)
        {
        }

        public void SplitAtPoint(IPoint splitPoint, bool projectOnto, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex)
        {
            SplitHappened = false;
            newPartIndex = -1;
            newSegmentIndex = -1;
            double best = double.MaxValue;
            int bestPart = -1, bestSegment = -1;
            double bestX = 0, bestY = 0;
            var parts = PartLists;
            for (int pi = 0; pi < parts.Count; pi++)
            {
                var part = parts[pi];
                for (int si = 0; si + 1 < part.Count; si++)
                {
                    CurveMath.ProjectOnSegment(part[si], part[si + 1], splitPoint.X, splitPoint.Y, out double x, out double y, out _);
                    double d = Math.Sqrt((x - splitPoint.X) * (x - splitPoint.X) + (y - splitPoint.Y) * (y - splitPoint.Y));
                    if (d < best)
                    {
                        best = d;
                        bestPart = pi;
                        bestSegment = si;
                        bestX = x;
                        bestY = y;
                    }
                }
            }
            if (bestPart < 0) return;
            double tolerance = ToleranceOf(this);
            if (!projectOnto && best > tolerance) return;
            var target = parts[bestPart];
            var at = projectOnto ? PointClass.At(bestX, bestY, m_spatialReference) : PointClass.From(splitPoint);
            if (Distance(at, target[bestSegment]) <= tolerance || Distance(at, target[bestSegment + 1]) <= tolerance)
            {
                int vertex = Distance(at, target[bestSegment]) <= tolerance ? bestSegment : bestSegment + 1;
                if (!createPart || vertex == 0 || vertex == target.Count - 1) return;
                SplitPartAt(bestPart, vertex);
                SplitHappened = true;
                newPartIndex = bestPart + 1;
                newSegmentIndex = 0;
                return;
            }
            target.Insert(bestSegment + 1, at);
            SplitHappened = true;
            newSegmentIndex = bestSegment + 1;
            newPartIndex = bestPart;
            if (createPart)
            {
                SplitPartAt(bestPart, bestSegment + 1);
                newPartIndex = bestPart + 1;
                newSegmentIndex = 0;
            }
        }

        public void SplitAtDistance(double distance, bool asRatio, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex)
        {
            var point = new PointClass();
            QueryPoint(esriSegmentExtension.esriNoExtension, distance, asRatio, point);
            SplitAtPoint(point, true, createPart, out SplitHappened, out newPartIndex, out newSegmentIndex);
        }

        /// <summary>Splits a part in two at a vertex, which both halves keep.</summary>
        internal virtual void SplitPartAt(int partIndex, int vertexIndex)
        {
            var part = PartLists[partIndex];
            var tail = part.Skip(vertexIndex).Select(p => p.Copy()).ToList();
            part.RemoveRange(vertexIndex + 1, part.Count - vertexIndex - 1);
            var added = AddEmptyPart();
            added.AddRange(tail);
            // The new part goes right after the split one.
            var parts = PartLists;
            parts.RemoveAt(parts.Count - 1);
            InsertPart(partIndex + 1, added);
        }

        internal abstract void InsertPart(int index, List<PointClass> points);

        #endregion

        #region IPointCollection

        public int PointCount => PartLists.Sum(p => p.Count);

        public IPoint get_Point(int i)
        {
            Locate(i, out var part, out int index);
            // A curve's points have its spatial reference.
            var point = part[index].Copy();
            point.SpatialReference = m_spatialReference;
            return point;
        }

        public IndexedProperty<int, IPoint> Point => new IndexedProperty<int, IPoint>(get_Point);

        public IEnumVertex EnumVertices => new EnumVertex(PartLists);

        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            var point = PointClass.From(inPoint);
            if (before != null && before != Type.Missing)
            {
                InsertAt(Convert.ToInt32(before), point);
                return;
            }
            if (after != null && after != Type.Missing)
            {
                InsertAt(Convert.ToInt32(after) + 1, point);
                return;
            }
            var part = PartLists.LastOrDefault() ?? AddEmptyPart();
            if (ClosedParts && part.Count > 1 && Same(part[0], part[part.Count - 1]))
                part.Insert(part.Count - 1, point);
            else
                part.Add(point);
        }

        public void AddPointCollection(IPointCollection newPoints)
        {
            for (int i = 0; i < newPoints.PointCount; i++)
            {
                object missing = Type.Missing;
                AddPoint(newPoints.get_Point(i), ref missing, ref missing);
            }
        }

        public void InsertPoints(int index, int Count, ref IPoint newPoints)
        {
            for (int i = 0; i < Count; i++) InsertAt(index + i, PointClass.From(newPoints));
        }

        public void RemovePoints(int index, int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                Locate(index, out var part, out int at);
                part.RemoveAt(at);
            }
        }

        public void ReplacePoints(int index, int comeCount, int goCount, ref IPoint newPoints)
        {
            RemovePoints(index, goCount);
            InsertPoints(index, comeCount, ref newPoints);
        }

        public void UpdatePoint(int i, IPoint p)
        {
            Locate(i, out var part, out int index);
            part[index] = PointClass.From(p);
        }

        public void QueryPoint(int index, IPoint outPoint)
        {
            var p = get_Point(index);
            outPoint.PutCoords(p.X, p.Y);
            outPoint.Z = p.Z;
            outPoint.M = p.M;
            outPoint.SpatialReference = m_spatialReference;
        }

        private void InsertAt(int index, PointClass point)
        {
            if (index >= PointCount)
            {
                (PartLists.LastOrDefault() ?? AddEmptyPart()).Add(point);
                return;
            }
            Locate(index, out var part, out int at);
            part.Insert(at, point);
        }

        private void Locate(int index, out List<PointClass> part, out int at)
        {
            if (index < 0) throw new ArgumentOutOfRangeException(nameof(index));
            foreach (var p in PartLists)
            {
                if (index < p.Count)
                {
                    part = p;
                    at = index;
                    return;
                }
                index -= p.Count;
            }
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        #endregion

        #region ISegmentCollection

        public int SegmentCount => PartLists.Sum(p => Math.Max(0, p.Count - 1));

        public ISegment get_Segment(int i)
        {
            foreach (var part in PartLists)
            {
                int count = Math.Max(0, part.Count - 1);
                if (i < count)
                {
                    var line = new LineClass();
                    line.PutCoords(part[i].Copy(), part[i + 1].Copy());
                    line.SpatialReference = m_spatialReference;
                    return line;
                }
                i -= count;
            }
            throw new ArgumentOutOfRangeException(nameof(i));
        }

        public IndexedProperty<int, ISegment> Segment => new IndexedProperty<int, ISegment>(get_Segment);

        public void AddSegment(ISegment inSegment, ref object before, ref object after)
        {
            // before and after are ignored, so the segment is always appended. ArcObjects inserts
            // it at the given index.
            var part = PartLists.LastOrDefault() ?? AddEmptyPart();
            if (inSegment is CurveBase curve && curve.PointCount > 2)
            {
                // A curved segment comes with the points that follow it.
                var points = curve.PartLists.SelectMany(p => p).ToList();
                if (part.Count > 0 && Same(part[part.Count - 1], points[0])) points.RemoveAt(0);
                part.AddRange(points.Select(p => p.Copy()));
                return;
            }
            var from = PointClass.From(inSegment.FromPoint);
            var to = PointClass.From(inSegment.ToPoint);
            if (part.Count == 0 || !Same(part[part.Count - 1], from)) part.Add(from);
            part.Add(to);
        }

        public void AddSegmentCollection(ISegmentCollection segments)
        {
            for (int i = 0; i < segments.SegmentCount; i++)
            {
                object missing = Type.Missing;
                AddSegment(segments.get_Segment(i), ref missing, ref missing);
            }
        }

        public void RemoveSegments(int index, int Count, bool closeGap)
        {
            // closeGap is ignored. Removing a vertex always joins the neighbouring segments, while
            // ArcObjects leaves a gap when closeGap is false.
            for (int n = 0; n < Count; n++)
            {
                int i = index;
                foreach (var part in PartLists)
                {
                    int count = Math.Max(0, part.Count - 1);
                    if (i < count)
                    {
                        // The segment's end vertex goes, or its start when it is the last segment.
                        part.RemoveAt(i + 1 < part.Count - 1 || i == 0 ? i + 1 : i);
                        break;
                    }
                    i -= count;
                }
            }
        }

        public void SegmentsChanged()
        {
        }

        public void SetRectangle(IEnvelope inEnvelope)
        {
            PartLists.Clear();
            // An empty envelope leaves the geometry empty (no ring of undefined corners).
            if (inEnvelope.IsEmpty) return;
            var part = AddEmptyPart();
            part.Add(PointClass.At(inEnvelope.XMin, inEnvelope.YMin, m_spatialReference));
            part.Add(PointClass.At(inEnvelope.XMin, inEnvelope.YMax, m_spatialReference));
            part.Add(PointClass.At(inEnvelope.XMax, inEnvelope.YMax, m_spatialReference));
            part.Add(PointClass.At(inEnvelope.XMax, inEnvelope.YMin, m_spatialReference));
            part.Add(PointClass.At(inEnvelope.XMin, inEnvelope.YMin, m_spatialReference));
        }

        public void SetCircle(IPoint cp, double circleRadius)
        {
            PartLists.Clear();
            var part = AddEmptyPart();
            // The circle becomes 73 clockwise vertices, 5 degrees apart, unlike ArcObjects, which
            // stores a single circular arc segment.
            const int steps = 72;
            for (int i = 0; i <= steps; i++)
            {
                double a = -2 * Math.PI * i / steps;
                part.Add(PointClass.At(cp.X + circleRadius * Math.Cos(a), cp.Y + circleRadius * Math.Sin(a), m_spatialReference));
            }
        }

        #endregion

        public override void SetEmpty()
        {
            PartLists.Clear();
        }

        /// <summary>
        /// Finds the nearest vertex, segment midpoint or boundary point within the radius, as the
        /// part type asks.
        /// </summary>
        public bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint, ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide)
        {
            // Only the vertex, endpoint, midpoint and boundary part types are tested. Centroid and
            // surface requests find nothing here, unlike in ArcObjects.
            double best = double.MaxValue;
            bool found = false;
            var parts = PartLists;
            for (int pi = 0; pi < parts.Count; pi++)
            {
                var part = parts[pi];
                for (int vi = 0; vi < part.Count; vi++)
                {
                    var candidates = new List<(double X, double Y, int Segment, bool Right)>();
                    bool isEnd = vi == 0 || vi == part.Count - 1;
                    if ((geometryPart & esriGeometryHitPartType.esriGeometryPartVertex) != 0
                        || (geometryPart & esriGeometryHitPartType.esriGeometryPartEndpoint) != 0 && isEnd)
                        candidates.Add((part[vi].X, part[vi].Y, vi, false));
                    if (vi + 1 < part.Count)
                    {
                        if ((geometryPart & esriGeometryHitPartType.esriGeometryPartMidpoint) != 0)
                            candidates.Add(((part[vi].X + part[vi + 1].X) / 2, (part[vi].Y + part[vi + 1].Y) / 2, vi, false));
                        if ((geometryPart & esriGeometryHitPartType.esriGeometryPartBoundary) != 0)
                        {
                            CurveMath.ProjectOnSegment(part[vi], part[vi + 1], QueryPoint.X, QueryPoint.Y, out double x, out double y, out _);
                            double cross = (part[vi + 1].X - part[vi].X) * (QueryPoint.Y - part[vi].Y) - (part[vi + 1].Y - part[vi].Y) * (QueryPoint.X - part[vi].X);
                            candidates.Add((x, y, vi, cross < 0));
                        }
                    }
                    foreach (var c in candidates)
                    {
                        double d = Math.Sqrt((c.X - QueryPoint.X) * (c.X - QueryPoint.X) + (c.Y - QueryPoint.Y) * (c.Y - QueryPoint.Y));
                        if (d > searchRadius || d >= best) continue;
                        best = d;
                        found = true;
                        hitPoint.PutCoords(c.X, c.Y);
                        hitDistance = d;
                        hitPartIndex = pi;
                        hitSegmentIndex = c.Segment;
                        bRightSide = c.Right;
                    }
                }
            }
            return found;
        }

        internal static bool Same(IPoint a, IPoint b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        internal static double Distance(IPoint a, IPoint b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        private sealed class EnumVertex : IEnumVertex
        {
            private readonly IList<List<PointClass>> m_parts;
            private int m_part;
            private int m_vertex;

            public EnumVertex(IList<List<PointClass>> parts)
            {
                m_parts = parts;
            }

            public void Reset()
            {
                m_part = 0;
                m_vertex = 0;
            }

            public void Next(out IPoint outVertex, out int partIndex, out int vertexIndex)
            {
                while (m_part < m_parts.Count && m_vertex >= m_parts[m_part].Count)
                {
                    m_part++;
                    m_vertex = 0;
                }
                if (m_part >= m_parts.Count)
                {
                    outVertex = null;
                    partIndex = -1;
                    vertexIndex = -1;
                    return;
                }
                outVertex = m_parts[m_part][m_vertex].Copy();
                partIndex = m_part;
                vertexIndex = m_vertex;
                m_vertex++;
            }
        }
    }
}
