// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PolylineClass).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A polyline of one or more paths.</summary>
    public class PolylineClass : MultiPartBase, IPolyline
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolyline;
        public override esriGeometryDimension Dimension => esriGeometryDimension.esriGeometry1Dimension;

        internal override CurveBase PartView(List<PointClass> points)
        {
            var path = new PathClass();
            path.m_part[0] = points;
            path.SpatialReference = m_spatialReference;
            return path;
        }

        internal override Nts.Geometry ToNts()
        {
            var lines = m_parts.Where(p => p.Count >= 2)
                .Select(p => NtsBridge.Factory.CreateLineString(p.Select(v => new Nts.Coordinate(v.X, v.Y)).ToArray()))
                .ToArray();
            if (lines.Length == 1) return lines[0];
            return NtsBridge.Factory.CreateMultiLineString(lines);
        }

        public override void Simplify()
        {
            // This only drops repeated vertices and paths left with under two vertices; the
            // ArcObjects Simplify also removes overlapping segments.
            foreach (var part in m_parts)
            {
                for (int i = part.Count - 1; i > 0; i--)
                    if (Same(part[i], part[i - 1])) part.RemoveAt(i);
            }
            m_parts.RemoveAll(p => p.Count < 2);
        }

        public void SimplifyNetwork()
        {
            Simplify();
        }

        protected override GeometryBase CreateEmptyCopy() => new PolylineClass();
    }
}
