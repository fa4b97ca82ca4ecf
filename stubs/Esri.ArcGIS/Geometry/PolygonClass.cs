// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PolygonClass).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A polygon of rings; exterior rings run clockwise, holes counter-clockwise.</summary>
    public class PolygonClass : MultiPartBase, IPolygon4, IArea
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolygon;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry2Dimension;

        internal override bool ClosedParts => true;

        internal override CurveBase PartView(List<PointClass> points)
        {
            var ring = new RingClass();
            ring.m_part[0] = points;
            ring.SpatialReference = m_spatialReference;
            return ring;
        }

        private bool IsExteriorPart(List<PointClass> part)
        {
            // Rings that were never simplified may all run the other way: then each counts as exterior.
            bool anyClockwise = m_parts.Any(p => CurveMath.SignedArea2(p) < 0);
            return !anyClockwise || CurveMath.SignedArea2(part) < 0;
        }

        public int ExteriorRingCount => m_parts.Count(p => p.Count > 2 && IsExteriorPart(p));

        public void Close()
        {
            foreach (var part in m_parts)
                if (part.Count > 0 && !Same(part[0], part[part.Count - 1])) part.Add(part[0].Copy());
        }

        public override void Simplify()
        {
            if (IsEmpty) return;
            // A self-crossing ring becomes one ring per lobe, as the host simplifies it (a zero buffer would drop lobes).
            var simplified = NtsBridge.FromNts(NetTopologySuite.Geometries.Utilities.GeometryFixer.Fix(ToNts()), m_spatialReference, esriGeometryDimension.esriGeometry2Dimension) as PolygonClass;
            m_parts.Clear();
            if (simplified != null) m_parts.AddRange(simplified.m_parts);
        }

        public void SimplifyPreserveFromTo()
        {
            // Here this is only Simplify, so ring start points can move, whereas the ArcObjects
            // method keeps each ring's from and to points.
            Simplify();
        }

        public double Area => IsEmpty ? 0 : ToNts().Area;

        public IPoint Centroid
        {
            get
            {
                var c = ToNts().Centroid;
                return c.IsEmpty ? new PointClass() : PointClass.At(c.X, c.Y, m_spatialReference);
            }
        }

        public IPoint LabelPoint
        {
            get
            {
                var nts = ToNts();
                if (nts.IsEmpty) return new PointClass();
                var c = nts.InteriorPoint;
                return PointClass.At(c.X, c.Y, m_spatialReference);
            }
        }

        public void QueryCentroid(IPoint Center)
        {
            var c = Centroid;
            Center.PutCoords(c.X, c.Y);
            Center.SpatialReference = m_spatialReference;
        }

        public void QueryLabelPoint(IPoint LabelPoint)
        {
            var c = this.LabelPoint;
            LabelPoint.PutCoords(c.X, c.Y);
            LabelPoint.SpatialReference = m_spatialReference;
        }

        public IGeometryBag ExteriorRingBag
        {
            get
            {
                var bag = new GeometryBagClass { SpatialReference = m_spatialReference };
                foreach (var part in m_parts.Where(p => p.Count > 2 && IsExteriorPart(p))) bag.Add(PartView(part));
                return bag;
            }
        }

        public IGeometryBag get_InteriorRingBag(IRing exteriorRing)
        {
            var bag = new GeometryBagClass { SpatialReference = m_spatialReference };
            var exterior = NtsBridge.Factory.CreatePolygon(((RingClass)exteriorRing).ToNtsRing());
            foreach (var part in m_parts.Where(p => p.Count > 2 && !IsExteriorPart(p)))
            {
                var ring = (RingClass)PartView(part);
                if (exterior.Covers(ring.ToNtsRing())) bag.Add(ring);
            }
            return bag;
        }

        public ESRI.ArcGIS.esriSystem.IndexedProperty<IRing, IGeometryBag> InteriorRingBag => new ESRI.ArcGIS.esriSystem.IndexedProperty<IRing, IGeometryBag>(get_InteriorRingBag);

        public IGeometryBag ConnectedComponentBag
        {
            get
            {
                var bag = new GeometryBagClass { SpatialReference = m_spatialReference };
                var nts = ToNts();
                for (int i = 0; i < nts.NumGeometries; i++)
                    bag.Add(NtsBridge.FromNts(nts.GetGeometryN(i), m_spatialReference, esriGeometryDimension.esriGeometry2Dimension));
                return bag;
            }
        }

        internal override Nts.Geometry ToNts()
        {
            var rings = m_parts.Where(p => p.Count > 2).Select(p => (Part: p, Ring: ((RingClass)PartView(p)).ToNtsRing())).Where(r => !r.Ring.IsEmpty).ToList();
            var shells = rings.Where(r => IsExteriorPart(r.Part)).ToList();
            var holes = rings.Where(r => !IsExteriorPart(r.Part)).ToList();
            var polygons = new List<Nts.Polygon>();
            var assigned = new HashSet<int>();
            foreach (var shell in shells)
            {
                var shellPolygon = NtsBridge.Factory.CreatePolygon(shell.Ring);
                var inner = new List<Nts.LinearRing>();
                for (int h = 0; h < holes.Count; h++)
                {
                    if (assigned.Contains(h)) continue;
                    if (shellPolygon.Covers(holes[h].Ring))
                    {
                        inner.Add(holes[h].Ring);
                        assigned.Add(h);
                    }
                }
                polygons.Add(NtsBridge.Factory.CreatePolygon(shell.Ring, inner.ToArray()));
            }
            if (polygons.Count == 1) return polygons[0];
            var multi = NtsBridge.Factory.CreateMultiPolygon(polygons.ToArray());
            // Overlapping parts are merged as the host does when it simplifies.
            return multi.IsValid ? (Nts.Geometry)multi : multi.Buffer(0);
        }

        protected override GeometryBase CreateEmptyCopy() => new PolygonClass();
    }
}
