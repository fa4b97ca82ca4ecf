// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (RingClass).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A closed chain of vertices, a part of a polygon; exterior rings run clockwise.</summary>
    public class RingClass : CurveBase, IRing, IArea
    {
        internal readonly List<List<PointClass>> m_part = new List<List<PointClass>> { new List<PointClass>() };

        internal override IList<List<PointClass>> PartLists => m_part;

        internal override bool ClosedParts => true;

        internal override List<PointClass> AddEmptyPart()
        {
            if (m_part.Count == 0) m_part.Add(new List<PointClass>());
            return m_part[0];
        }

        internal override void InsertPart(int index, List<PointClass> points)
        {
            throw new InvalidOperationException("A ring has one part only.");
        }

        internal List<PointClass> Points => AddEmptyPart();

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryRing;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry1Dimension;

        public bool IsExterior => CurveMath.SignedArea2(Points) < 0;

        public void Close()
        {
            var points = Points;
            if (points.Count > 0 && !Same(points[0], points[points.Count - 1])) points.Add(points[0].Copy());
        }

        public double Area => -CurveMath.SignedArea2(Points) / 2;

        public IPoint Centroid
        {
            get
            {
                var c = ToPolygonNts().Centroid;
                return PointClass.At(c.X, c.Y, m_spatialReference);
            }
        }

        public IPoint LabelPoint
        {
            get
            {
                var c = ToPolygonNts().InteriorPoint;
                return PointClass.At(c.X, c.Y, m_spatialReference);
            }
        }

        public void QueryCentroid(IPoint Center)
        {
            var c = Centroid;
            Center.PutCoords(c.X, c.Y);
        }

        public void QueryLabelPoint(IPoint LabelPoint)
        {
            var c = this.LabelPoint;
            LabelPoint.PutCoords(c.X, c.Y);
        }

        internal Nts.LinearRing ToNtsRing()
        {
            var coordinates = Points.Select(p => new Nts.Coordinate(p.X, p.Y)).ToList();
            if (coordinates.Count > 0 && !coordinates[0].Equals2D(coordinates[coordinates.Count - 1])) coordinates.Add(coordinates[0].Copy());
            if (coordinates.Count < 4) return NtsBridge.Factory.CreateLinearRing();
            return NtsBridge.Factory.CreateLinearRing(coordinates.ToArray());
        }

        private Nts.Polygon ToPolygonNts()
        {
            return NtsBridge.Factory.CreatePolygon(ToNtsRing());
        }

        internal override Nts.Geometry ToNts()
        {
            return ToNtsRing();
        }

        protected override GeometryBase CreateEmptyCopy() => new RingClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var ring = (RingClass)target;
            ring.m_part.Clear();
            ring.m_part.Add(Points.Select(p => p.Copy()).ToList());
        }
    }
}
