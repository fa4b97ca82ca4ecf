// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (NtsBridge).
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>Hands geometries to NetTopologySuite and takes its results back.</summary>
    internal static class NtsBridge
    {
        public static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        public static Nts.Geometry ToNts(IGeometry geometry)
        {
            if (geometry is GeometryBase g) return g.ToNts();
            if (geometry == null) throw new ArgumentNullException(nameof(geometry));
            throw new ArgumentException("The geometry is not one of the stand-in's geometries.");
        }

        public static IGeometry FromNts(Nts.Geometry g, ISpatialReference spatialReference, esriGeometryDimension dimension = esriGeometryDimension.esriGeometryNoDimension)
        {
            GeometryBase result;
            int wanted = dimension == esriGeometryDimension.esriGeometry0Dimension ? 0
                : dimension == esriGeometryDimension.esriGeometry1Dimension ? 1
                : dimension == esriGeometryDimension.esriGeometry2Dimension ? 2 : -1;
            if (wanted >= 0)
            {
                var parts = Flatten(g).Where(p => (int)p.Dimension == wanted).ToList();
                result = wanted == 0 ? FromPoints(parts) : wanted == 1 ? (GeometryBase)FromLines(parts) : FromPolygons(parts);
            }
            else if (g is Nts.Point point)
            {
                result = point.IsEmpty ? new PointClass() : PointClass.At(point.X, point.Y);
            }
            else if (g is Nts.MultiPoint)
            {
                result = FromPoints(Flatten(g).ToList());
            }
            else if (g is Nts.ILineal)
            {
                result = FromLines(Flatten(g).ToList());
            }
            else if (g is Nts.IPolygonal)
            {
                result = FromPolygons(Flatten(g).ToList());
            }
            else
            {
                var bag = new GeometryBagClass();
                for (int i = 0; i < g.NumGeometries; i++) bag.Add(FromNts(g.GetGeometryN(i), spatialReference));
                result = bag;
            }
            result.SpatialReference = spatialReference;
            foreach (var vertex in result.AllVertices()) vertex.SpatialReference = spatialReference;
            return result;
        }

        private static IEnumerable<Nts.Geometry> Flatten(Nts.Geometry g)
        {
            if (g is Nts.GeometryCollection collection)
            {
                foreach (var child in collection.Geometries)
                    foreach (var part in Flatten(child))
                        yield return part;
            }
            else if (!g.IsEmpty)
            {
                yield return g;
            }
        }

        private static GeometryBase FromPoints(List<Nts.Geometry> points)
        {
            if (points.Count == 1) return PointClass.At(((Nts.Point)points[0]).X, ((Nts.Point)points[0]).Y);
            var multipoint = new MultipointClass();
            var part = multipoint.AddEmptyPart();
            part.AddRange(points.Cast<Nts.Point>().Select(p => PointClass.At(p.X, p.Y)));
            return multipoint;
        }

        private static PolylineClass FromLines(List<Nts.Geometry> lines)
        {
            var polyline = new PolylineClass();
            var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            foreach (var line in lines) merger.Add(line);
            foreach (Nts.LineString line in merger.GetMergedLineStrings())
            {
                var part = polyline.AddEmptyPart();
                part.AddRange(line.Coordinates.Select(c => PointClass.At(c.X, c.Y)));
            }
            return polyline;
        }

        private static PolygonClass FromPolygons(List<Nts.Geometry> polygons)
        {
            var result = new PolygonClass();
            foreach (Nts.Polygon polygon in polygons)
            {
                AddRing(result, polygon.Shell, clockwise: true);
                foreach (var hole in polygon.Holes) AddRing(result, hole, clockwise: false);
            }
            return result;
        }

        private static void AddRing(PolygonClass polygon, Nts.LineString ring, bool clockwise)
        {
            var points = ring.Coordinates.Select(c => PointClass.At(c.X, c.Y)).ToList();
            bool isClockwise = CurveMath.SignedArea2(points) < 0;
            if (isClockwise != clockwise) points.Reverse();
            polygon.AddEmptyPart().AddRange(points);
        }

        /// <summary>Splits a polygon or polyline by a cutting line into the parts left and right of it.</summary>
        public static void Cut(GeometryBase geometry, IPolyline cutter, out IGeometry left, out IGeometry right)
        {
            var source = geometry.ToNts();
            var cutLine = ToNts(cutter);
            var leftParts = new List<Nts.Geometry>();
            var rightParts = new List<Nts.Geometry>();
            IEnumerable<Nts.Geometry> pieces;
            if (source is Nts.IPolygonal)
            {
                var polygonizer = new NetTopologySuite.Operation.Polygonize.Polygonizer();
                polygonizer.Add(source.Boundary.Union(cutLine));
                pieces = polygonizer.GetPolygons().Where(p => source.Covers(p.InteriorPoint)).ToList();
            }
            else
            {
                var split = source.Difference(cutLine);
                pieces = Flatten(split).ToList();
            }
            var segments = CurveMath.Concatenate(((CurveBase)cutter).PartLists);
            foreach (var piece in pieces)
            {
                var probe = piece is Nts.IPolygonal ? piece.InteriorPoint.Coordinate : piece.Centroid.Coordinate;
                CurveMath.Nearest(segments, probe.X, probe.Y, out _, out _, out _, out _, out bool isRight);
                (isRight ? rightParts : leftParts).Add(piece);
            }
            if (leftParts.Count == 0 || rightParts.Count == 0)
                throw new InvalidOperationException("The cutter does not split the geometry.");
            left = FromNts(Factory.BuildGeometry(leftParts).Union(), geometry.SpatialReference, geometry.Dimension);
            right = FromNts(Factory.BuildGeometry(rightParts).Union(), geometry.SpatialReference, geometry.Dimension);
        }
    }
}
