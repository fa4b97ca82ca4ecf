// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PointClass).
using System;
using System.Collections.Generic;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A point; empty until its coordinates are set.</summary>
    public class PointClass : GeometryBase, IPoint, IConstructPoint
    {
        private double m_x = double.NaN;
        private double m_y = double.NaN;
        private double m_z = double.NaN;
        private double m_m = double.NaN;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPoint;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry0Dimension;
        public override bool IsEmpty => double.IsNaN(m_x) || double.IsNaN(m_y);

        public double X { get => m_x; set => m_x = value; }
        public double Y { get => m_y; set => m_y = value; }
        public double Z { get => m_z; set => m_z = value; }
        public double M { get => m_m; set => m_m = value; }
        public int ID { get; set; }

        internal void SetXY(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public override void SetEmpty()
        {
            m_x = m_y = m_z = m_m = double.NaN;
        }

        public void PutCoords(double X, double Y)
        {
            m_x = X;
            m_y = Y;
        }

        public void QueryCoords(out double X, out double Y)
        {
            X = m_x;
            Y = m_y;
        }

        public int Compare(IPoint otherPoint)
        {
            int c = m_x.CompareTo(otherPoint.X);
            return c != 0 ? c : m_y.CompareTo(otherPoint.Y);
        }

        public void ConstrainAngle(double constraintAngle, IPoint anchor, bool allowOpposite)
        {
            double dx = m_x - anchor.X, dy = m_y - anchor.Y;
            double along = dx * Math.Cos(constraintAngle) + dy * Math.Sin(constraintAngle);
            if (!allowOpposite && along < 0) along = 0;
            PutCoords(anchor.X + along * Math.Cos(constraintAngle), anchor.Y + along * Math.Sin(constraintAngle));
        }

        public void ConstrainDistance(double constraintRadius, IPoint anchor)
        {
            double dx = m_x - anchor.X, dy = m_y - anchor.Y;
            double d = Math.Sqrt(dx * dx + dy * dy);
            if (d == 0) return;
            PutCoords(anchor.X + dx / d * constraintRadius, anchor.Y + dy / d * constraintRadius);
        }

        public void ConstructAlong(ICurve curve, esriSegmentExtension extension, double distance, bool asRatio)
        {
            curve.QueryPoint(extension, distance, asRatio, this);
        }

        public void ConstructAngleDistance(IPoint p, double inAngle, double distance)
        {
            PutCoords(p.X + distance * Math.Cos(inAngle), p.Y + distance * Math.Sin(inAngle));
            m_spatialReference = p.SpatialReference;
        }

        internal override IEnumerable<PointClass> AllVertices()
        {
            if (!IsEmpty) yield return this;
        }

        internal override Nts.Geometry ToNts()
        {
            return IsEmpty ? NtsBridge.Factory.CreatePoint() : NtsBridge.Factory.CreatePoint(new Nts.Coordinate(m_x, m_y));
        }

        protected override GeometryBase CreateEmptyCopy() => new PointClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var p = (PointClass)target;
            p.m_x = m_x;
            p.m_y = m_y;
            p.m_z = m_z;
            p.m_m = m_m;
            p.ID = ID;
        }

        internal PointClass Copy()
        {
            return (PointClass)Clone();
        }

        internal static PointClass At(double x, double y, ISpatialReference spatialReference = null)
        {
            var p = new PointClass();
            p.PutCoords(x, y);
            p.m_spatialReference = spatialReference;
            return p;
        }

        internal static PointClass From(IPoint point)
        {
            var p = new PointClass();
            p.PutCoords(point.X, point.Y);
            p.Z = point.Z;
            p.M = point.M;
            p.ID = point.ID;
            p.m_spatialReference = point.SpatialReference;
            return p;
        }
    }
}
