/*
 * Converts polygon shapes in both directions between ArcObjects and NetTopologySuite. The forward
 * path reads a shape from a feature row and projects it when it is geographic. It walks each
 * exterior ring together with the interior rings the ESRI polygon assigns to it, and builds one
 * NTS Polygon per exterior ring. Curved segments are replaced by points spaced about one unit
 * apart. The reverse path rebuilds an ESRI polygon from every Polygon member, fixes ring
 * orientation, projects to the element's reference only when that reference is geographic, and
 * then simplifies the result.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using NetTopologySuite.Geometries;
using Polygon = NetTopologySuite.Geometries.Polygon;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport
{
  internal static class DotSpatialPolygonConverter
  {
      /// <summary>
      /// The row is cast to IFeatureBuffer, so it must be a feature row; its shape then follows the
      /// same rules as the shape overload.
      /// </summary>
      public static MultiPolygon GetDotSpatialMultipolygonFromEsriRow(IRowBuffer row, ISpatialReference calculationSpatialReference)
      {
          return GetDotSpatialMultipolygonFromEsriShape(((IFeatureBuffer) row).Shape, calculationSpatialReference);
      }

      public static MultiPolygon GetDotSpatialMultipolygonFromEsriShape(IGeometry shape, ISpatialReference calculationSpatialReference)
      {
          // A null or empty shape gives null instead of an empty MultiPolygon.
          if (GeometryUtils.IsNullOrEmpty(shape))
          {
              return null;
          }

        // Geographic shapes are projected so that the one-unit densification step and the output
        // coordinates are in calculation units; a shape with a projected reference is used as it
        // is.
        shape = shape.SpatialReference is IGeographicCoordinateSystem ? GeometryUtils.CopyAndProject(shape, calculationSpatialReference) : shape;
        var esripolygon = (IPolygon4) shape;

        var geometryCollection = GeometryUtils.GetExteriorRingGeometryCollection(esripolygon);

        var lineStrings = new List<Polygon>();

        // A polygon with no exterior-ring collection also gives null.
        if (geometryCollection == null)
        {
          return null;
        }

        for (int geometryIndex = 0; geometryIndex < geometryCollection.GeometryCount; geometryIndex++)
        {
          var ring = geometryCollection.Geometry[geometryIndex];
          var exteriorRing = GetLinearRingFromSegmentCollection((ISegmentCollection) ring);
          // A degenerate exterior ring drops the whole part, including any holes that belong to
          // it.
          if (exteriorRing == null)
          {
            continue;
          }

          // Only the holes that lie inside this particular exterior ring are fetched, so each NTS
          // polygon gets its own holes.
          var interiorRings = esripolygon.InteriorRingBag[ring as IRing];
          var interiorRingCollection = (IGeometryCollection) interiorRings;
          if (interiorRingCollection.GeometryCount == 0)
          {
            var polygon = new Polygon(exteriorRing);
            lineStrings.Add(polygon);
            continue;
          }

          var interiorRingList = new List<LinearRing>();
          // A degenerate hole is dropped on its own, and the polygon is still built from the
          // remaining rings.
          for (int i = 0; i < interiorRingCollection.GeometryCount; i++)
          {
            var interiorRing = GetLinearRingFromSegmentCollection((ISegmentCollection)interiorRingCollection.Geometry[i]);
            if (interiorRing != null)
            {
                interiorRingList.Add(interiorRing);
            }
          }
          var dotSpatialPolygon = new Polygon(exteriorRing, interiorRingList.ToArray()) {SRID = -1};
          lineStrings.Add(dotSpatialPolygon);
        }

        // When every part was degenerate, null is returned rather than an empty MultiPolygon.
        if (lineStrings.Count < 1) return null;

        return new MultiPolygon(lineStrings.ToArray()) {SRID = -1};
      }

      /// <summary>
      /// Collects the start point of each segment, densifies curves, and closes the ring by
      /// repeating the first coordinate, so a segment's end point is only added as the next
      /// segment's start.
      /// </summary>
      private static LinearRing GetLinearRingFromSegmentCollection(ISegmentCollection segmentCollection)
      {
          var coordinates = new List<Coordinate>();

          for (int segmentIndex = 0; segmentIndex < segmentCollection.SegmentCount; segmentIndex++)
          {
              var segment = segmentCollection.Segment[segmentIndex];
              coordinates.Add(new Coordinate(segment.FromPoint.X, segment.FromPoint.Y));
              if (segment is ILine)
              {
                  continue;
              }

              const double deltaLength = 1;
              // Example: an arc of length 3.4 rounds to 3, giving segmentNum 2 and deltaPos 3.4/3
              // ≈ 1.133, so points are added at about 1.133 and 2.267 along it; arcs shorter than
              // 1.5 add no points because segmentNum is 0 or below.
              var segmentNum = Convert.ToInt32(Math.Round(segment.Length / deltaLength)) - 1;
              var deltaPos = segment.Length/(segmentNum + 1);
              for (int jl = 0; jl < segmentNum; jl++)
              {
                  var newPoint = new PointClass();
                  newPoint.ConstructAlong(segment, esriSegmentExtension.esriNoExtension, (jl + 1)*deltaPos, false);
                  var point = (IPoint) newPoint;
                  coordinates.Add(new Coordinate(point.X, point.Y));
              }
          }
          // The count is checked before closing, so a ring with only two distinct points gives
          // null and is never passed to the LinearRing constructor.
          if (coordinates.Count < 3)
          {
              return null;
          }
          coordinates.Add(coordinates[0]);
          return new LinearRing(coordinates.ToArray());
      }

      /// <summary>
      /// heMultiPolygon is enumerated directly, so it must not be null; rings from all parts go
      /// into a single ESRI polygon built in the calculation reference.
      /// </summary>
      public static IGeometry CreateEsriPolygonFromDotSpatialMultipolygon(MultiPolygon heMultiPolygon,
          ISpatialReference calculationSpatialReference, ISpatialReference elementSpatialReference)
      {
          var result = new PolygonClass
          {
              SpatialReference = calculationSpatialReference
          };

          foreach (var geometry in heMultiPolygon)
          {
              var polygon = geometry as Polygon;
              // Members that are not Polygons are skipped without an error.
              if (polygon == null)
              {
                  continue;
              }

              // The flag tells the helper which orientation the ring must have, because ArcObjects
              // tells holes from outer rings by orientation, not by order.
              var outerRing = GetRingFromDotSpatialLineString(polygon.ExteriorRing, true);
              result.AddGeometry(outerRing);

              foreach (var interiorRing in polygon.InteriorRings)
              {
                  var esriInteriorRing = GetRingFromDotSpatialLineString(interiorRing, false);
                  result.AddGeometry(esriInteriorRing);
              }
          }

          // The result is projected only when the element's reference is geographic, matching the
          // forward path's projection of geographic shapes.
          if (elementSpatialReference is IGeographicCoordinateSystem)
          {
              result = GeometryUtils.Project(result, elementSpatialReference);
          }

          // Simplify runs once after every ring has been added, so that it sees all the parts and
          // holes together.
          GeometryUtils.Simplify(result, true);

          return result;
      }

      private static IRing GetRingFromDotSpatialLineString(LineString lineString, bool exterior)
      {
          IRing result = new RingClass();

          var pointList = new List<IPoint>();
          for (int i = 0; i < lineString.NumPoints; i++)
          {
              Coordinate coordinate = lineString.GetCoordinateN(i);
              var point = GeometryUtils.CreatePoint(coordinate.X, coordinate.Y);

              pointList.Add(point);
          }
          GeometryUtils.SetPointsInPointCollection((IPointCollection4)result, pointList);

          // ArcObjects derives IsExterior from the ring's orientation, so reversing the point
          // order turns a ring into an exterior or interior ring as requested.
          if (result.IsExterior != exterior)
          {
              result.ReverseOrientation();
          }

          // Closing after the orientation fix makes sure the ring ends on its first point even if
          // the input string did not repeat it.
          result.Close();

          return result;
      }
  }
}
