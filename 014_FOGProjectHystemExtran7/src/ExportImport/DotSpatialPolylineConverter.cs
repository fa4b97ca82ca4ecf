/*
 * Converts polylines in both directions between ArcObjects segment collections and
 * NetTopologySuite LineStrings. The forward path takes segment start points, densifies every
 * segment that is not a straight line at roughly one-unit steps, and appends the end point of the
 * final segment. The reverse path copies the coordinates one to one into an ESRI polyline and
 * projects it only when the element's reference is geographic.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using NetTopologySuite.Geometries;
using System;

namespace FOG.Project.HystemExtran7.ExportImport
{
  internal static class DotSpatialPolylineConverter
  {
    /// <summary>
    /// Geographic shapes are projected into the calculation spatial reference.
    /// </summary>
    public static LineString GetDotSpatialLineStringFromEsriRow(IRowBuffer row, ISpatialReference calculationSpatialReference)
    {
     // Unlike the polygon converter, there is no null or empty check here, and the shape must be
     // castable to ISegmentCollection.
     IGeometry shape = ((IFeatureBuffer)row).Shape;
     if (shape.SpatialReference is IGeographicCoordinateSystem)
     {
       shape = GeometryUtils.CopyAndProject(shape, calculationSpatialReference);
     }
     return GetLineStringFromSegmentCollection((ISegmentCollection)shape);
    }

    public static LineString GetDotSpatialLineStringFromEsriGeometry(IGeometry geometry)
    {
     // No projection is done here; the geometry is converted in whatever reference it already has.
     return GetLineStringFromSegmentCollection((ISegmentCollection)geometry);
    }

    private static LineString GetLineStringFromSegmentCollection(ISegmentCollection segmentCollection)
    {
        var coordinates = new List<Coordinate>();

        for (int segmentIndex = 0; segmentIndex < segmentCollection.SegmentCount; segmentIndex++)
        {
            var segment = segmentCollection.Segment[segmentIndex];
            coordinates.Add(new Coordinate(segment.FromPoint.X, segment.FromPoint.Y));
            if (!(segment is Line))
            {
                const double deltaLength = 1;
                // Same spacing as the polygon converter: a curve of length 2.6 rounds to 3, which
                // adds points at 2.6/3 and 2·2.6/3 along it.
                var segmentNum = Convert.ToInt32(Math.Round(segment.Length / deltaLength)) - 1;
                var deltaPos = segment.Length / (segmentNum + 1);
                for (int seg = 0; seg < segmentNum; seg++)
                {
                    var newPoint = new PointClass();
                    newPoint.ConstructAlong(segment, esriSegmentExtension.esriNoExtension, (seg + 1) * deltaPos, false);
                    var point = (IPoint)newPoint;
                    coordinates.Add(new Coordinate(point.X, point.Y));
                }
            }

            // Every segment contributes only its start point, so the end point of the last segment
            // is added once to finish the line.
            if (segmentIndex == segmentCollection.SegmentCount - 1)
            {
                coordinates.Add(new Coordinate(segment.ToPoint.X, segment.ToPoint.Y));
            }
        }

        return new LineString(coordinates.ToArray());
    }


    /// <summary>
    /// The points are copied one to one with no densification, so curves that were flattened on
    /// export stay as straight pieces.
    /// </summary>
    public static IPolyline CreateEsriPolylineFromDotSpatialLineString(this LineString lineString, ISpatialReference calculationSpatialReference,
      ISpatialReference elementSpatialReference)
    {
      var result = new PolylineClass
      {
        SpatialReference = calculationSpatialReference
      };

      var pointList = new List<IPoint>();
      for (int i = 0; i < lineString.NumPoints; i++)
      {
        Coordinate coordinate = lineString.GetCoordinateN(i);
        var point = GeometryUtils.CreatePoint(coordinate.X, coordinate.Y);

        pointList.Add(point);
      }

      GeometryUtils.SetPointsInPointCollection(result, pointList);

      if (elementSpatialReference is IGeographicCoordinateSystem)
      {
        result = GeometryUtils.Project(result, elementSpatialReference);
      }

      return result;
    }
  }
}
