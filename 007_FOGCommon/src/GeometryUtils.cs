using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common
{
    /// <summary>
    /// Helpers to create, copy, project and measure geometries.
    /// </summary>
    public static class GeometryUtils
    {
        /// <summary>
        /// Stands for an optional COM argument that is left out.
        /// </summary>
        public static object Missing = Type.Missing;

        #region Checks

        public static bool IsNullOrEmpty(this IGeometry geometry)
        {
            return ArcGisSystem.Geometries.GeometryUtils.IsNullOrEmpty(geometry);
        }

        /// <summary>
        /// Simplifies in place; as perceived by the user, a geometry flagged as simple is checked
        /// again like a forced one.
        /// </summary>
        public static T Simplify<T>(this T geometry, bool force = false, bool asPerceivedByUser = false) where T : class, IGeometry
        {
            ArcGisSystem.Geometries.GeometryUtils.Simplify(geometry, force || asPerceivedByUser);
            return geometry;
        }

        #endregion

        #region Copy and project

        /// <summary>
        /// A deep copy of the geometry; null stays null.
        /// </summary>
        public static T CreateCopy<T>(this T geometry) where T : class
        {
            return geometry == null ? null : (T)((IClone)geometry).Clone();
        }

        /// <summary>
        /// Projects the geometry in place into the spatial reference and returns it. A geometry
        /// without spatial reference just takes the new one; null, empty or no target leave it
        /// as it is.
        /// </summary>
        public static T Project<T>(this T geometry, ISpatialReference spatialReference) where T : class, IGeometry
        {
            if (geometry == null || spatialReference == null)
            {
                return geometry;
            }
            if (geometry.SpatialReference == null || geometry.IsEmpty)
            {
                geometry.SpatialReference = spatialReference;
            }
            else
            {
                geometry.Project(spatialReference);
            }
            return geometry;
        }

        /// <summary>
        /// Projects the geometry in place into the map's spatial reference.
        /// </summary>
        public static T Project<T>(this T geometry, IMap map) where T : class, IGeometry
        {
            return Project(geometry, map.SpatialReference);
        }

        /// <summary>
        /// Projects the geometry in place into the feature class's spatial reference.
        /// </summary>
        public static T Project<T>(this T geometry, IFeatureClass featureClass) where T : class, IGeometry
        {
            return Project(geometry, GdbUtils.GetSpatialReference(featureClass));
        }

        public static T CopyAndProject<T>(this T geometry, ISpatialReference spatialReference) where T : class, IGeometry
        {
            return Project(CreateCopy(geometry), spatialReference);
        }

        public static T CopyAndProject<T>(this T geometry, IFeatureClass featureClass) where T : class, IGeometry
        {
            return CopyAndProject(geometry, ((IGeoDataset)featureClass).SpatialReference);
        }

        public static T CopyAndProject<T>(this T geometry, IMap map) where T : class, IGeometry
        {
            return CopyAndProject(geometry, map.SpatialReference);
        }

        /// <summary>
        /// Projects the geometry into the spatial reference and snaps its coordinates to that
        /// reference's grid, so it can be stored there as it is.
        /// </summary>
        public static T Calibrate<T>(this T geometry, ISpatialReference spatialReference) where T : class, IGeometry
        {
            Project(geometry, spatialReference);
            if (geometry != null && !geometry.IsEmpty && geometry.SpatialReference != null)
            {
                geometry.SnapToSpatialReference();
            }
            return geometry;
        }

        /// <summary>
        /// Calibrates the geometry into the feature class's spatial reference.
        /// </summary>
        public static T Calibrate<T>(this T geometry, IFeatureClass featureClass) where T : class, IGeometry
        {
            return Calibrate(geometry, GdbUtils.GetSpatialReference(featureClass));
        }

        #endregion

        #region Creation

        /// <summary>
        /// A point snapped to the grid of its spatial reference.
        /// </summary>
        public static IPoint CreatePoint(double x, double y, ISpatialReference spatialReference = null)
        {
            IPoint point = CreatePointAsIs(x, y, spatialReference);
            if (spatialReference != null)
            {
                point.SnapToSpatialReference();
            }
            return point;
        }

        /// <summary>
        /// A point with exactly the given coordinates.
        /// </summary>
        public static IPoint CreatePointAsIs(double x, double y, ISpatialReference spatialReference = null)
        {
            IPoint point = new PointClass();
            point.PutCoords(x, y);
            if (spatialReference != null)
            {
                point.SpatialReference = spatialReference;
            }
            return point;
        }

        /// <summary>
        /// A straight line between two points, in the spatial reference of the first.
        /// </summary>
        public static ILine CreateLine(IPoint fromPoint, IPoint toPoint)
        {
            ILine line = new LineClass();
            line.SpatialReference = fromPoint.SpatialReference;
            line.PutCoords(fromPoint, toPoint);
            return line;
        }

        /// <summary>
        /// A polyline through the points in order, in the spatial reference of the first.
        /// </summary>
        public static IPolyline CreatePolyline(IEnumerable<IPoint> points)
        {
            IPolyline polyline = new PolylineClass();
            var collection = (IPointCollection)polyline;
            foreach (var point in points)
            {
                if (polyline.SpatialReference == null && point.SpatialReference != null)
                {
                    polyline.SpatialReference = point.SpatialReference;
                }
                collection.AddPoint(CreateCopy(point), ref Missing, ref Missing);
            }
            return polyline;
        }

        public static IPolyline CreatePolyline(ISegment segment)
        {
            IPolyline polyline = new PolylineClass();
            polyline.SpatialReference = segment.SpatialReference;
            ((ISegmentCollection)polyline).AddSegment(segment, ref Missing, ref Missing);
            return polyline;
        }

        /// <summary>
        /// A polygon with one ring through the points; the ring is closed.
        /// </summary>
        public static IPolygon CreatePolygon(this IEnumerable<IPoint> points, ISpatialReference spatialReference = null)
        {
            IPolygon polygon = new PolygonClass();
            var collection = (IPointCollection)polygon;
            foreach (var point in points)
            {
                if (spatialReference == null && polygon.SpatialReference == null && point.SpatialReference != null)
                {
                    polygon.SpatialReference = point.SpatialReference;
                }
                collection.AddPoint(CreateCopy(point), ref Missing, ref Missing);
            }
            if (spatialReference != null)
            {
                polygon.SpatialReference = spatialReference;
            }
            polygon.Close();
            return polygon;
        }

        public static IPolygon CreatePolygon(ISpatialReference spatialReference, params IPoint[] points)
        {
            return CreatePolygon(points, spatialReference);
        }

        /// <summary>
        /// A polygon of the outer ring and the inner rings (copies), in the outer ring's spatial
        /// reference.
        /// </summary>
        public static IPolygon CreatePolygon(IRing exteriorRing, params IRing[] interiorRings)
        {
            IPolygon polygon = new PolygonClass();
            polygon.SpatialReference = exteriorRing.SpatialReference;
            var rings = (IGeometryCollection)polygon;
            rings.AddGeometry(CreateCopy(exteriorRing), ref Missing, ref Missing);
            foreach (var interiorRing in interiorRings)
            {
                rings.AddGeometry(CreateCopy(interiorRing), ref Missing, ref Missing);
            }
            return polygon;
        }

        public static IPolygon CreatePolygon(IEnumerable<WKSPoint> points, ISpatialReference spatialReference)
        {
            var pointList = new List<IPoint>();
            foreach (var point in points)
            {
                pointList.Add(CreatePointAsIs(point.X, point.Y, spatialReference));
            }
            return CreatePolygon(pointList, spatialReference);
        }

        #endregion

        #region Measures and parts

        public static double GetDistanceBetweenTwoPoints(this IPoint first, IPoint second)
        {
            // A missing point lies nowhere near another.
            if (first == null || second == null) return double.PositiveInfinity;
            double dx = first.X - second.X;
            double dy = first.Y - second.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static double GetDistanceBetweenTwoPoints(double x1, double y1, double x2, double y2)
        {
            double dx = x1 - x2;
            double dy = y1 - y2;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The boundary: the rings of a polygon as polyline, the end points of a polyline.
        /// </summary>
        public static IGeometry GetBoundary(IGeometry geometry)
        {
            return ((ITopologicalOperator)geometry).Boundary;
        }

        #endregion

        #region Spatial references

        /// <summary>
        /// A spatial reference from its factory code (a projected or geographic coordinate
        /// system).
        /// </summary>
        public static ISpatialReference CreateSpatialReference(int factoryCode)
        {
            ISpatialReferenceFactory factory = new SpatialReferenceEnvironmentClass();
            try
            {
                return factory.CreateProjectedCoordinateSystem(factoryCode);
            }
            catch (ArgumentException)
            {
                return factory.CreateGeographicCoordinateSystem(factoryCode);
            }
        }

        /// <summary>
        /// The XY tolerance of the spatial reference; 0 without one.
        /// </summary>
        public static double GetSpatialReferenceTolerance(this ISpatialReference spatialReference)
        {
            var tolerance = spatialReference as ISpatialReferenceTolerance;
            return tolerance == null ? 0d : tolerance.XYTolerance;
        }

        /// <summary>
        /// The XY resolution (smallest step between coordinates) of the spatial reference; 0
        /// without one.
        /// </summary>
        public static double GetSpatialReferencePrecision(this ISpatialReference spatialReference)
        {
            var resolution = spatialReference as ISpatialReferenceResolution;
            return resolution == null ? 0d : resolution.get_XYResolution(true);
        }

        /// <summary>
        /// A distance in metres in the linear unit of the spatial reference.
        /// </summary>
        public static double GetDistanceFromMeters(this ISpatialReference spatialReference, double distanceInMeters)
        {
            return CommonUtils.ConvertMetersToSpatialReferenceUnits(distanceInMeters, spatialReference);
        }

        #endregion

        #region More creation

        /// <summary>
        /// An empty geometry of the type, in the spatial reference.
        /// </summary>
        public static IGeometry CreateEmptyGeometry(esriGeometryType geometryType, ISpatialReference spatialReference = null)
        {
            IGeometry geometry;
            switch (geometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    geometry = new PointClass();
                    break;
                case esriGeometryType.esriGeometryMultipoint:
                    geometry = new MultipointClass();
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    geometry = new PolylineClass();
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    geometry = new PolygonClass();
                    break;
                case esriGeometryType.esriGeometryEnvelope:
                    geometry = new EnvelopeClass();
                    break;
                default:
                    throw new ArgumentException("Unsupported geometry type " + geometryType, nameof(geometryType));
            }
            if (spatialReference != null)
            {
                geometry.SpatialReference = spatialReference;
            }
            return geometry;
        }

        public static IMultipoint CreateMultipoint(IEnumerable<IPoint> points)
        {
            IMultipoint multipoint = new MultipointClass();
            var collection = (IPointCollection)multipoint;
            foreach (var point in points)
            {
                if (multipoint.SpatialReference == null && point.SpatialReference != null)
                {
                    multipoint.SpatialReference = point.SpatialReference;
                }
                collection.AddPoint(CreateCopy(point), ref Missing, ref Missing);
            }
            return multipoint;
        }

        /// <summary>
        /// A polygon of the geometry's envelope.
        /// </summary>
        public static IPolygon CreateRectanglePolygon(IGeometry geometry)
        {
            IEnvelope envelope = geometry.Envelope;
            IPolygon polygon = new PolygonClass();
            polygon.SpatialReference = geometry.SpatialReference;
            ((ISegmentCollection)polygon).SetRectangle(envelope);
            return polygon;
        }

        /// <summary>
        /// A circle (as polygon) around the centre.
        /// </summary>
        public static IPolygon CreateCirclePolygon(IPoint center, double radius)
        {
            var circle = (IPolygon)((ITopologicalOperator)center).Buffer(radius);
            circle.SpatialReference = center.SpatialReference;
            return circle;
        }

        /// <summary>
        /// A circle around the centre whose area is the given area.
        /// </summary>
        public static IPolygon CreateCircleForArea(double area, IPoint center)
        {
            return CreateCirclePolygon(center, Math.Sqrt(Math.Max(area, 0d) / Math.PI));
        }

        /// <summary>
        /// The centre of the geometry's envelope.
        /// </summary>
        public static IPoint GetCenterPoint(this IGeometry geometry)
        {
            IEnvelope envelope = geometry.Envelope;
            return CreatePointAsIs((envelope.XMin + envelope.XMax) / 2d, (envelope.YMin + envelope.YMax) / 2d,
                                   geometry.SpatialReference);
        }

        /// <summary>
        /// The shape as the geometry interface asked for; a shape of another kind is refused with
        /// an exception that names both kinds.
        /// </summary>
        public static T SafeCastShape<T>(this IGeometry shape) where T : class
        {
            if (shape == null)
            {
                throw new ArgumentNullException(nameof(shape));
            }
            var casted = shape as T;
            if (casted == null)
            {
                throw new InvalidCastException(string.Format("A shape of type {0} is no {1}.", shape.GeometryType, typeof(T).Name));
            }
            return casted;
        }

        #endregion

        #region Areas

        /// <summary>
        /// True for no geometry, an empty one, or one without area.
        /// </summary>
        public static bool IsEmptyArea(this IGeometry geometry)
        {
            if (IsNullOrEmpty(geometry))
            {
                return true;
            }
            var area = geometry as IArea;
            return area == null || Math.Abs(area.Area) <= 0d;
        }

        /// <summary>
        /// True when the two areas share some area, not just a boundary.
        /// </summary>
        public static bool IsReallyIntersectingArea(IGeometry first, IGeometry second)
        {
            if (IsNullOrEmpty(first) || IsNullOrEmpty(second))
            {
                return false;
            }
            IGeometry secondProjected = second;
            if (first.SpatialReference != null && second.SpatialReference != null
                && first.SpatialReference.FactoryCode != second.SpatialReference.FactoryCode)
            {
                secondProjected = CopyAndProject(second, first.SpatialReference);
            }
            if (((IRelationalOperator)first).Disjoint(secondProjected))
            {
                return false;
            }
            var intersection = ((ITopologicalOperator)first).Intersect(secondProjected, esriGeometryDimension.esriGeometry2Dimension);
            return !IsEmptyArea(intersection);
        }

        #endregion

        #region Unions, parts and directions

        /// <summary>
        /// The union of two geometries; with one of them missing, a copy of the other.
        /// </summary>
        public static IGeometry GetUnion(this IGeometry first, IGeometry second)
        {
            if (IsNullOrEmpty(first))
            {
                return CreateCopy(second);
            }
            if (IsNullOrEmpty(second))
            {
                return CreateCopy(first);
            }
            return ((ITopologicalOperator)first).Union(CopyAndProject(second, first.SpatialReference));
        }

        /// <summary>
        /// The union of the shapes of the features the filter finds (all without filter), in the
        /// class's spatial reference; an empty polygon when there are none.
        /// </summary>
        public static IPolygon MakePolygonUnion(this IFeatureClass featureClass, IQueryFilter queryFilter = null)
        {
            IGeometry union = CreateEmptyGeometry(esriGeometryType.esriGeometryPolygon, ((IGeoDataset)featureClass).SpatialReference);
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    union = GetUnion(union, feature.ShapeCopy);
                }
            }
            return union as IPolygon;
        }

        /// <summary>
        /// The union of the shapes of the layer's selected features that the filter finds; an empty
        /// polygon in the class's spatial reference when there are none.
        /// </summary>
        public static IPolygon MakePolygonUnion(this IFeatureLayer featureLayer, IQueryFilter queryFilter)
        {
            IGeometry union = CreateEmptyGeometry(esriGeometryType.esriGeometryPolygon, ((IGeoDataset)featureLayer.FeatureClass).SpatialReference);
            using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, FOG.Interfaces.CursorOptions.Selected))
            {
                foreach (var feature in cursor.Features)
                {
                    union = GetUnion(union, feature.ShapeCopy);
                }
            }
            return union as IPolygon;
        }

        /// <summary>
        /// One polygon per outer ring, each with the inner rings inside it.
        /// </summary>
        public static IEnumerable<IPolygon> ExplodePolygonToSinglePartPolygons(this IPolygon4 polygon)
        {
            var result = new List<IPolygon>();
            if (IsNullOrEmpty(polygon))
            {
                return result;
            }
            var exteriorRings = (IGeometryCollection)polygon.ExteriorRingBag;
            for (int i = 0; i < exteriorRings.GeometryCount; i++)
            {
                var exteriorRing = (IRing)exteriorRings.get_Geometry(i);
                IPolygon part = new PolygonClass();
                part.SpatialReference = polygon.SpatialReference;
                var rings = (IGeometryCollection)part;
                rings.AddGeometry(CreateCopy(exteriorRing), ref Missing, ref Missing);
                var interiorRings = (IGeometryCollection)polygon.get_InteriorRingBag(exteriorRing);
                for (int j = 0; j < interiorRings.GeometryCount; j++)
                {
                    rings.AddGeometry(CreateCopy(interiorRings.get_Geometry(j)), ref Missing, ref Missing);
                }
                result.Add(part);
            }
            return result;
        }

        /// <summary>
        /// The single parts of a geometry: one polygon per outer ring (with its inner rings), one
        /// polyline per path, one point per point of a multipoint; other geometries as they are.
        /// </summary>
        public static IEnumerable<IGeometry> SplitMultipartGeometry(this IGeometry geometry)
        {
            if (geometry is IPolygon4)
            {
                return new List<IGeometry>(ExplodePolygonToSinglePartPolygons((IPolygon4)geometry));
            }
            if (geometry is IPolyline)
            {
                return new List<IGeometry>(ExplodePolylineToSinglePartPolylines((IPolyline)geometry));
            }
            var multipoint = geometry as IMultipoint;
            if (multipoint != null)
            {
                var points = (IPointCollection)multipoint;
                var result = new List<IGeometry>();
                for (int i = 0; i < points.PointCount; i++)
                {
                    result.Add(CreateCopy(points.get_Point(i)));
                }
                return result;
            }
            return IsNullOrEmpty(geometry) ? new List<IGeometry>() : new List<IGeometry> { geometry };
        }

        /// <summary>
        /// True when the polyline runs from the first geometry towards the second: its start is
        /// nearer the first (or, without first, its end nearer the second).
        /// </summary>
        public static bool IsPolylineDirectionFromTo(this IPolyline polyline, IGeometry fromGeometry, IGeometry toGeometry)
        {
            if (fromGeometry != null)
            {
                var from = (IProximityOperator)CopyAndProject(fromGeometry, polyline.SpatialReference);
                return from.ReturnDistance(polyline.FromPoint) <= from.ReturnDistance(polyline.ToPoint);
            }
            var to = (IProximityOperator)CopyAndProject(toGeometry, polyline.SpatialReference);
            return to.ReturnDistance(polyline.ToPoint) <= to.ReturnDistance(polyline.FromPoint);
        }

        #endregion

        #region Coordinate systems

        public static ISpatialReferenceFactory GetSpatialReferenceFactory()
        {
            return new SpatialReferenceEnvironmentClass();
        }

        /// <summary>
        /// True when both are the same coordinate system, whatever their precision.
        /// </summary>
        public static bool AreCoordinateSystemsEqualNoPrecisionControl(ISpatialReference first, ISpatialReference second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            if (first.FactoryCode > 0 || second.FactoryCode > 0)
            {
                return first.FactoryCode == second.FactoryCode;
            }
            return string.Equals(first.Name, second.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when data of the one can be stored in the other: the same factory code (when
        /// both have one) or the same coordinate system.
        /// </summary>
        public static bool AreCoordinateSystemsCompatible(ISpatialReference first, ISpatialReference second)
        {
            if (first != null && second != null && first.FactoryCode > 0 && second.FactoryCode > 0)
            {
                return first.FactoryCode == second.FactoryCode;
            }
            return AreCoordinateSystemsEqualNoPrecisionControl(first, second);
        }

        #endregion

        #region Curves, tolerance and parts

        /// <summary>
        /// Distance along the curve to the point nearest to the given one; as ratio (0..1) of the
        /// curve's length when asked.
        /// </summary>
        public static double GetDistanceAlongCurve(ICurve curve, IPoint point, bool asRatio)
        {
            IPoint nearest = new PointClass();
            double along = 0, from = 0;
            bool rightSide = false;
            curve.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, point, asRatio, nearest, ref along, ref from, ref rightSide);
            return along;
        }

        /// <summary>
        /// Distance from the point to the curve; the nearest point of the curve is written into
        /// <paramref name="nearestPoint"/> when given.
        /// </summary>
        public static double GetDistanceToCurve(ICurve curve, IPoint point, IPoint nearestPoint = null)
        {
            IPoint nearest = nearestPoint ?? new PointClass();
            double along = 0, from = 0;
            bool rightSide = false;
            curve.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, point, false, nearest, ref along, ref from, ref rightSide);
            return from;
        }

        /// <summary>
        /// The tangent line at the start of the polyline (of unit length).
        /// </summary>
        public static ILine CreateStartTangent(IPolyline polyline)
        {
            ILine tangent = new LineClass();
            polyline.QueryTangent(esriSegmentExtension.esriNoExtension, 0d, true, 1d, tangent);
            return tangent;
        }

        /// <summary>
        /// The tangent line at the end of the polyline (of unit length).
        /// </summary>
        public static ILine CreateEndTangent(IPolyline polyline)
        {
            ILine tangent = new LineClass();
            polyline.QueryTangent(esriSegmentExtension.esriNoExtension, 1d, true, 1d, tangent);
            return tangent;
        }

        /// <summary>
        /// True for polygons with more than one outer ring and polylines with more than one path.
        /// </summary>
        public static bool IsMultipart(this IGeometry geometry)
        {
            var polygon = geometry as IPolygon;
            if (polygon != null)
            {
                return polygon.ExteriorRingCount > 1;
            }
            var parts = geometry as IGeometryCollection;
            return parts != null && !(geometry is IMultipoint) && parts.GeometryCount > 1;
        }

        /// <summary>
        /// Replaces the points of the collection by the given ones.
        /// </summary>
        public static void SetPointsInPointCollection(IPointCollection collection, IList<IPoint> points)
        {
            if (collection.PointCount > 0)
            {
                collection.RemovePoints(0, collection.PointCount);
            }
            foreach (var point in points)
            {
                collection.AddPoint(point, ref Missing, ref Missing);
            }
        }

        /// <summary>
        /// The outer rings of the polygon.
        /// </summary>
        public static IGeometryCollection GetExteriorRingGeometryCollection(IPolygon4 polygon)
        {
            return (IGeometryCollection)polygon.ExteriorRingBag;
        }

        /// <summary>
        /// A point with height.
        /// </summary>
        public static IPoint CreatePoint3D(double x, double y, double z, ISpatialReference spatialReference = null)
        {
            IPoint point = CreatePointAsIs(x, y, spatialReference);
            ((IZAware)point).ZAware = true;
            point.Z = z;
            return point;
        }

        public static IGeometry GetDifference(this IGeometry geometry, IGeometry other)
        {
            if (IsNullOrEmpty(other))
            {
                return geometry;
            }
            return ((ITopologicalOperator)geometry).Difference(CopyAndProject(other, geometry.SpatialReference));
        }

        /// <summary>
        /// The distance under which the program treats places as the same: the XY tolerance of
        /// the spatial reference, or a millimetre in metres without one.
        /// </summary>
        public static double GetFogTolerance(ISpatialReference spatialReference)
        {
            double tolerance = GetSpatialReferenceTolerance(spatialReference);
            return tolerance > 0 ? tolerance : GetDistanceFromMeters(spatialReference, 0.001);
        }

        /// <summary>
        /// The geometry widened by the program's tolerance.
        /// </summary>
        public static IGeometry MakeFogToleranceBuffer(IGeometry geometry)
        {
            return ((ITopologicalOperator)geometry).Buffer(GetFogTolerance(geometry.SpatialReference));
        }

        #endregion

        #region Rings, strings and ratios

        /// <summary>
        /// True for a polygon with inner rings (holes).
        /// </summary>
        public static bool IsDonut(IPolygon4 polygon)
        {
            if (IsNullOrEmpty(polygon))
            {
                return false;
            }
            var exteriorRings = (IGeometryCollection)polygon.ExteriorRingBag;
            for (int i = 0; i < exteriorRings.GeometryCount; i++)
            {
                if (((IGeometryCollection)polygon.get_InteriorRingBag((IRing)exteriorRings.get_Geometry(i))).GeometryCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The polygon of the outer rings only, holes filled.
        /// </summary>
        public static IPolygon GetPolygonExteriorShell(IPolygon polygon)
        {
            IPolygon shell = new PolygonClass();
            shell.SpatialReference = polygon.SpatialReference;
            if (IsNullOrEmpty(polygon))
            {
                return shell;
            }
            var exteriorRings = (IGeometryCollection)((IPolygon4)polygon).ExteriorRingBag;
            for (int i = 0; i < exteriorRings.GeometryCount; i++)
            {
                ((IGeometryCollection)shell).AddGeometry(CreateCopy(exteriorRings.get_Geometry(i)), ref Missing, ref Missing);
            }
            return shell;
        }

        /// <summary>
        /// Replaces the polygon by its outer rings, holes filled.
        /// </summary>
        public static void RemoveInteriorRings(ref IPolygon polygon)
        {
            polygon = GetPolygonExteriorShell(polygon);
        }

        /// <summary>
        /// One polyline per path.
        /// </summary>
        public static IEnumerable<IPolyline> ExplodePolylineToSinglePartPolylines(IPolyline polyline)
        {
            var result = new List<IPolyline>();
            var paths = polyline as IGeometryCollection;
            if (paths == null || IsNullOrEmpty(polyline))
            {
                return result;
            }
            for (int i = 0; i < paths.GeometryCount; i++)
            {
                IPolyline part = new PolylineClass();
                part.SpatialReference = polyline.SpatialReference;
                ((IGeometryCollection)part).AddGeometry(CreateCopy(paths.get_Geometry(i)), ref Missing, ref Missing);
                result.Add(part);
            }
            return result;
        }

        public static void MakeZAware(IGeometry geometry)
        {
            var zAware = geometry as IZAware;
            if (zAware != null)
            {
                zAware.ZAware = true;
            }
        }

        public static bool IsAreaReallyIntersectingArea(IGeometry first, IGeometry second)
        {
            return IsReallyIntersectingArea(first, second);
        }

        /// <summary>
        /// Metres per unit of a projected spatial reference; 1 for others.
        /// </summary>
        public static double GetUnitsToMetersRatio(ISpatialReference spatialReference)
        {
            var projected = spatialReference as IProjectedCoordinateSystem;
            return projected == null || projected.CoordinateUnit == null ? 1d : projected.CoordinateUnit.MetersPerUnit;
        }

        /// <summary>
        /// The coordinates of all points of the collection.
        /// </summary>
        public static WKSPoint[] QueryAllWksPoints(IPointCollection points)
        {
            var result = new WKSPoint[points.PointCount];
            for (int i = 0; i < result.Length; i++)
            {
                IPoint point = points.get_Point(i);
                result[i] = new WKSPoint { X = point.X, Y = point.Y };
            }
            return result;
        }

        /// <summary>
        /// The coordinates of all points of the collection, with their heights.
        /// </summary>
        public static WKSPointZ[] QueryAllWksPoints(IPointCollection4 points)
        {
            var result = new WKSPointZ[points.PointCount];
            for (int i = 0; i < result.Length; i++)
            {
                IPoint point = points.get_Point(i);
                result[i] = new WKSPointZ { X = point.X, Y = point.Y, Z = point.Z };
            }
            return result;
        }

        /// <summary>
        /// The spatial reference in ESRI's text form.
        /// </summary>
        public static string ConvertSpatialReferenceToString(ISpatialReference spatialReference)
        {
            string text;
            int length;
            ((IESRISpatialReferenceGEN2)spatialReference).ExportToESRISpatialReference2(out text, out length);
            return text;
        }

        public static ISpatialReference CreateSpatialReferenceFromString(string text)
        {
            ISpatialReference spatialReference;
            int bytesRead;
            GetSpatialReferenceFactory().CreateESRISpatialReference(text, out spatialReference, out bytesRead);
            return spatialReference;
        }

        #endregion

        #region Domains, edges and distances between references

        /// <summary>
        /// Gives the spatial reference its default domain (from its horizon), resolution and
        /// tolerance; <paramref name="xyScale"/> is the number of steps per unit.
        /// </summary>
        public static void SetDefaultDomain(ISpatialReference spatialReference, out float xyScale)
        {
            var resolution = (ISpatialReferenceResolution)spatialReference;
            resolution.ConstructFromHorizon();
            resolution.SetDefaultXYResolution();
            ((ISpatialReferenceTolerance)spatialReference).SetDefaultXYTolerance();
            double step = resolution.get_XYResolution(true);
            xyScale = step > 0 ? (float)(1d / step) : 0f;
        }

        /// <summary>
        /// True when the outlines of the two geometries run together along some length (not just
        /// meet at points), compared in the given spatial reference.
        /// </summary>
        public static bool ShareCommonEdge(IGeometry first, IGeometry second, ISpatialReference spatialReference)
        {
            if (IsNullOrEmpty(first) || IsNullOrEmpty(second))
            {
                return false;
            }
            IGeometry firstOutline = OutlineOf(CopyAndProject(first, spatialReference));
            IGeometry secondOutline = OutlineOf(CopyAndProject(second, spatialReference));
            var common = ((ITopologicalOperator)firstOutline).Intersect(secondOutline, esriGeometryDimension.esriGeometry1Dimension);
            return !IsNullOrEmpty(common) && ((ICurve)common).Length > 0;
        }

        private static IGeometry OutlineOf(IGeometry geometry)
        {
            return geometry is IPolygon ? ((ITopologicalOperator)geometry).Boundary : geometry;
        }

        /// <summary>
        /// A distance given in the units of <paramref name="distanceSpatialReference"/> expressed in
        /// the units of the point's spatial reference.
        /// </summary>
        public static double ProjectDistanaceToSpatialReferenceOfPoint(double distance, IPoint point, ISpatialReference distanceSpatialReference)
        {
            return distance * GetUnitsToMetersRatio(distanceSpatialReference) / GetUnitsToMetersRatio(point.SpatialReference);
        }

        #endregion

        #region Rings, indexes and coordinate systems

        /// <summary>
        /// Lets the geometry keep an index of its segments, which speeds up the relational
        /// operations done on it again and again. Geometries that keep none are left as they are.
        /// </summary>
        public static void BuildSpatialIndex(this IGeometry geometry)
        {
            var spatialIndex = geometry as ISpatialIndex;
            if (spatialIndex != null)
            {
                spatialIndex.AllowIndexing = true;
                spatialIndex.Invalidate();
            }
        }

        /// <summary>
        /// Moves every vertex of the polygon that lies within the XY tolerance of an earlier vertex
        /// onto that vertex, so nearly equal points become equal.
        /// </summary>
        public static void SnapPointsWithinTolerance(IPolygon4 polygon)
        {
            if (IsNullOrEmpty(polygon))
            {
                return;
            }
            double tolerance = GetSpatialReferenceTolerance(polygon.SpatialReference);
            var points = (IPointCollection)polygon;
            var kept = new List<IPoint>();
            bool changed = false;
            for (int i = 0; i < points.PointCount; i++)
            {
                IPoint point = points.get_Point(i);
                foreach (IPoint earlier in kept)
                {
                    double distance = Math.Sqrt((point.X - earlier.X) * (point.X - earlier.X) + (point.Y - earlier.Y) * (point.Y - earlier.Y));
                    if (distance > 0 && distance <= tolerance)
                    {
                        point.X = earlier.X;
                        point.Y = earlier.Y;
                        points.UpdatePoint(i, point);
                        changed = true;
                        break;
                    }
                }
                kept.Add(point);
            }
            if (changed)
            {
                ((IGeometry)polygon).SnapToSpatialReference();
            }
        }

        /// <summary>
        /// The outer rings of the polygon in one collection and all its inner rings in another.
        /// </summary>
        public static void GetExteriorAndInteriorGeometryCollections(IPolygon4 polygon, out IGeometryCollection exteriorRings, out IGeometryCollection interiorRings)
        {
            exteriorRings = GetExteriorRingGeometryCollection(polygon);
            var interior = new GeometryBagClass();
            interior.SpatialReference = polygon.SpatialReference;
            interiorRings = interior;
            for (int i = 0; i < exteriorRings.GeometryCount; i++)
            {
                var rings = (IGeometryCollection)polygon.get_InteriorRingBag((IRing)exteriorRings.get_Geometry(i));
                for (int j = 0; j < rings.GeometryCount; j++)
                {
                    interiorRings.AddGeometry(rings.get_Geometry(j), ref Missing, ref Missing);
                }
            }
        }

        /// <summary>
        /// Splits the polygon into polygons without inner rings: each part with an inner ring is
        /// cut along the vertical line through the middle of that ring until no part has one.
        /// </summary>
        public static IList<IPolygon4> SplitPolygonAtInnerRings(IPolygon4 polygon)
        {
            var result = new List<IPolygon4>();
            var pending = new Queue<IPolygon>(ExplodePolygonToSinglePartPolygons(polygon));
            while (pending.Count > 0)
            {
                var part = (IPolygon4)pending.Dequeue();
                var exteriorRing = (IRing)((IGeometryCollection)part.ExteriorRingBag).get_Geometry(0);
                var interiorRings = (IGeometryCollection)part.get_InteriorRingBag(exteriorRing);
                if (interiorRings.GeometryCount == 0)
                {
                    result.Add(part);
                    continue;
                }
                IEnvelope hole = interiorRings.get_Geometry(0).Envelope;
                IEnvelope extent = part.Envelope;
                double x = (hole.XMin + hole.XMax) / 2;
                IPolyline cutter = CreatePolyline(new[]
                {
                    CreatePointAsIs(x, extent.YMin - extent.Height, part.SpatialReference),
                    CreatePointAsIs(x, extent.YMax + extent.Height, part.SpatialReference)
                });
                cutter.SpatialReference = part.SpatialReference;
                IGeometry left;
                IGeometry right;
                ((ITopologicalOperator)part).Cut(cutter, out left, out right);
                foreach (IGeometry side in new[] { left, right })
                {
                    if (!IsNullOrEmpty(side))
                    {
                        foreach (IPolygon piece in ExplodePolygonToSinglePartPolygons((IPolygon4)side))
                        {
                            pending.Enqueue(piece);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A Z-aware multipoint of copies of the points, in the spatial reference.
        /// </summary>
        public static IMultipoint Create3DMultipoint(IEnumerable<IPoint> points, ISpatialReference spatialReference)
        {
            IMultipoint multipoint = CreateMultipoint(points);
            MakeZAware(multipoint);
            multipoint.SpatialReference = spatialReference;
            return multipoint;
        }

        /// <summary>
        /// A Z-aware multipoint of the coordinates, in the spatial reference.
        /// </summary>
        public static IMultipoint Create3DMultipoint(IEnumerable<WKSPointZ> points, ISpatialReference spatialReference)
        {
            IMultipoint multipoint = new MultipointClass();
            MakeZAware(multipoint);
            var collection = (IPointCollection)multipoint;
            foreach (var wksPoint in points)
            {
                IPoint point = new PointClass();
                MakeZAware(point);
                point.PutCoords(wksPoint.X, wksPoint.Y);
                point.Z = wksPoint.Z;
                collection.AddPoint(point, ref Missing, ref Missing);
            }
            multipoint.SpatialReference = spatialReference;
            return multipoint;
        }

        /// <summary>
        /// The smallest useful spatial index grid in the units of the spatial reference: one
        /// metre.
        /// </summary>
        public static double GetMinimumIndexGridSize(ISpatialReference spatialReference)
        {
            return GetDistanceFromMeters(spatialReference, 1);
        }

        /// <summary>
        /// The spatial index grid used for new models in the units of the spatial reference: a
        /// kilometre.
        /// </summary>
        public static float GetRecommendedGridSize(ISpatialReference spatialReference)
        {
            return (float)GetDistanceFromMeters(spatialReference, 1000);
        }

        /// <summary>
        /// Asks the user for a coordinate system, starting from the given one; null when the user
        /// cancels. The flags are the options of the host's coordinate system dialog (high
        /// precision, Z and M domains, editing); the choice here is by factory code.
        /// </summary>
        public static ISpatialReference SelectSpatialReference(ISpatialReference spatialReference, bool isHighPrecision, bool showZ, bool showM, bool allowEdit, int parentWindowHandle)
        {
            using (var form = new Controls.SpatialReferenceSelectionForm(spatialReference))
            {
                return form.ShowDialog(CommonUtils.GetWin32ApplicationWnd(parentWindowHandle)) == System.Windows.Forms.DialogResult.OK
                    ? form.SelectedSpatialReference
                    : null;
            }
        }

        #endregion
    }
}
