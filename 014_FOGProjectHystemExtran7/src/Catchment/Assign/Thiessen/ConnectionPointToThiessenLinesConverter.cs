/*
 * Turns connection-point line features into Thiessen input lines, clipped to a bounding polygon.
 * Each feature with a non-empty "ConnectionPointID" is intersected with the polygon, dropped if
 * the result is empty or shorter than the tolerance, projected into the structure's calculation
 * spatial reference, and split into single-part lines. Each part becomes one HeThiessenInputLine
 * carrying the feature's OID, ID and sewer type. The Structure and ConnectionPointElement
 * properties must be set before MakeThiessenLinesCollection is called. If the intersection throws,
 * it is retried a fixed number of times with short pauses.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  public class ConnectionPointToThiessenLinesConverter
  {
    public IFogStructure Structure { get; set; }
    public IFogElement ConnectionPointElement { get; set; }

    /// <summary>
    /// The result is built eagerly into a list, so the cursor is fully consumed before the method
    /// returns. When boundingPolygon is null, or is not an ITopologicalOperator, clippedGeometry
    /// stays null and no line is produced for any feature.
    /// </summary>
    public IEnumerable<HeThiessenInputLine> MakeThiessenLinesCollection(
      FOGCursor connectionPointFeatureCursor, IPolygon boundingPolygon, double tolerance)
    {
      List<HeThiessenInputLine> thiessenLinesCollection = new List<HeThiessenInputLine>();
      ITopologicalOperator polygonTopologicalOperator = boundingPolygon as ITopologicalOperator;
      foreach (IFeature pointFeature in connectionPointFeatureCursor.Features)
      {
        int oid = pointFeature.OID;
        string connectionPointId = ConnectionPointElement.GetRowValue<string>(pointFeature, "ConnectionPointID");
        // A missing "Type" value falls back to default(HeSewerType), the enum's zero value,
        // instead of failing.
        HeSewerType? sewerTypeValue = ConnectionPointElement.GetNullableRowValue<HeSewerType>(pointFeature, "Type");
        HeSewerType sewerType = sewerTypeValue.GetValueOrDefault();
        // Features without an ID are skipped entirely, because the ID is what links each input
        // line back to its connection point.
        if (!string.IsNullOrEmpty(connectionPointId))
        {
          IPolyline shapeCopy = pointFeature.ShapeCopy as IPolyline;
          bool keepLine = true;
          IGeometry clippedGeometry = null;
          if (polygonTopologicalOperator != null)
          {
            clippedGeometry = this.IntersectGeometrySafe(polygonTopologicalOperator, shapeCopy);
            // Short remnants count as empty. With a tolerance of 0.01, a clipped piece 0.005 long
            // sets keepLine to false.
            if (GeometryUtils.IsNullOrEmpty(clippedGeometry) || clippedGeometry is ICurve && ((ICurve) clippedGeometry).Length < tolerance)
              keepLine = false;
          }
          if (keepLine && clippedGeometry is IPolyline)
          {
            ((ISpatialIndex) clippedGeometry).AllowIndexing = true;
            // Projection happens on the ESRI geometry before it is converted, so the
            // NetTopologySuite line strings are in the calculation spatial reference.
            GeometryUtils.Project<IGeometry>(clippedGeometry, this.Structure.CalculationSpatialReference);
            // A multipart result yields several input lines that share the same OID, ID and sewer
            // type.
            foreach (IPolyline singlePartPolyline in GeometryUtils.ExplodePolylineToSinglePartPolylines((IPolyline) clippedGeometry))
            {
              LineString lineString = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriGeometry(singlePartPolyline);
              HeThiessenInputLine thiessenInputLine = new HeThiessenInputLine(oid, ThiessenGeometry.GeoApiGeometryFactory.GeoApiDefault.CreateEnginePolyline(lineString));
              thiessenInputLine.Id = connectionPointId;
              thiessenInputLine.SewerType = sewerType;
              thiessenLinesCollection.Add(thiessenInputLine);
            }
          }
          else
            CommonUtils.ReleaseComObject(clippedGeometry);
        }
      }
      return thiessenLinesCollection;
    }

    /// <summary>
    /// Makes one direct intersection attempt. Any exception hands off to the retry routine, so
    /// there are at most six attempts in all.
    /// </summary>
    private IGeometry IntersectGeometrySafe(
      ITopologicalOperator boundaryTopologicalOperator, IPolyline esriPolyline)
    {
      try
      {
        return boundaryTopologicalOperator.Intersect(esriPolyline, esriGeometryDimension.esriGeometry1Dimension);
      }
      catch
      {
        return this.HandleErroneousGeometryIntersection(boundaryTopologicalOperator, esriPolyline);
      }
    }

    private IGeometry HandleErroneousGeometryIntersection(
      ITopologicalOperator boundaryTopologicalOperator, IPolyline esriPolyline)
    {
      Exception exception = null;
      
      // Five further attempts are made, each followed by a 100 ms pause on failure. After the last
      // failure, the final exception is wrapped as the inner exception.
      for (int i = 0; i < 5; ++i)
      {
        try
        {
          return boundaryTopologicalOperator.Intersect(esriPolyline, esriGeometryDimension.esriGeometry1Dimension);
        }
        catch (Exception ex)
        {
          exception = ex;
          System.Threading.Thread.Sleep(100);
        }
      }
      throw new Exception("Can't intersect geometries", exception);
    }
  }
}
