// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PathClass).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>One connected chain of vertices, a part of a polyline.</summary>
    public class PathClass : CurveBase, IPath
    {
        internal readonly List<List<PointClass>> m_part = new List<List<PointClass>> { new List<PointClass>() };

        internal override IList<List<PointClass>> PartLists => m_part;

        internal override List<PointClass> AddEmptyPart()
        {
            if (m_part.Count == 0) m_part.Add(new List<PointClass>());
            return m_part[0];
        }

        internal override void InsertPart(int index, List<PointClass> points)
        {
            throw new InvalidOperationException("A path has one part only.");
        }

        internal List<PointClass> Points => AddEmptyPart();

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPath;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry1Dimension;

        internal override Nts.Geometry ToNts()
        {
            var points = Points;
            if (points.Count < 2) return NtsBridge.Factory.CreateLineString();
            return NtsBridge.Factory.CreateLineString(points.Select(p => new Nts.Coordinate(p.X, p.Y)).ToArray());
        }

        protected override GeometryBase CreateEmptyCopy() => new PathClass();

        protected override void CopyContentTo(GeometryBase target)
        {
            var path = (PathClass)target;
            path.m_part.Clear();
            path.m_part.Add(Points.Select(p => p.Copy()).ToList());
        }
    }
}
