/*
 * Measures the distance between a sampled catchment geometry and a connection-point polyline in
 * the way RelativePosition asks. For some positions, distances beyond MaxDistance become NaN so
 * that callers drop the candidate.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  public class HeCatchmentDistanceMeasurer
  {
    public FeatureRelativePosition RelativePosition { get; set; }

    public double MaxDistance { get; set; }

    public double GetDistanceToConnectionPoint(ESRI.ArcGIS.Geometry.IGeometry catchmentGeometryForConnectionPoint, ESRI.ArcGIS.Geometry.IPolyline conPointGeometry)
    {
      // Any unlisted RelativePosition leaves NaN, which is returned unchanged.
      double distance = double.NaN;
      switch (this.RelativePosition)
      {
        case FeatureRelativePosition.CentroidToCentroid:
          // The cast requires the sampler to have produced a centroid point for this position.
          IPoint catchmentCentroid = (IPoint) catchmentGeometryForConnectionPoint;
          IPoint lineMidpoint = GeometryUtils.CreatePointAsIs(0.0, 0.0, conPointGeometry.SpatialReference);
          // A ratio of 0.5 with asRatio true picks the point halfway along the line's length. For
          // example, on a 40 m line it is the point 20 m from the start.
          conPointGeometry.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, lineMidpoint);
          distance = GeometryUtils.GetDistanceBetweenTwoPoints(catchmentCentroid, lineMidpoint);
          break;
        case FeatureRelativePosition.CentroidToNearest:
          IPoint centroid = (IPoint) catchmentGeometryForConnectionPoint;
          distance = ((IProximityOperator) conPointGeometry).ReturnDistance(centroid);
          break;
        case FeatureRelativePosition.BoundaryToCentroid:
        case FeatureRelativePosition.RepresentationPointToCentroid:
          IPoint midpoint = GeometryUtils.CreatePointAsIs(0.0, 0.0, conPointGeometry.SpatialReference);
          conPointGeometry.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, midpoint);
          distance = ((IProximityOperator) catchmentGeometryForConnectionPoint).ReturnDistance(midpoint);
          break;
        case FeatureRelativePosition.BoundaryToNearest:
        case FeatureRelativePosition.RepresentationPointToNearest:
          distance = ((IProximityOperator) catchmentGeometryForConnectionPoint).ReturnDistance(conPointGeometry);
          break;
      }
      if (double.IsNaN(distance))
        return distance;
      // MaxDistance applies only to the three centroid-target positions and to
      // RepresentationPointToNearest; CentroidToNearest and BoundaryToNearest keep any distance.
      // For example, with MaxDistance 50, a distance of 60 becomes NaN for CentroidToCentroid but
      // stays 60 for BoundaryToNearest.
      switch (this.RelativePosition)
      {
        case FeatureRelativePosition.CentroidToCentroid:
        case FeatureRelativePosition.BoundaryToCentroid:
        case FeatureRelativePosition.RepresentationPointToCentroid:
        case FeatureRelativePosition.RepresentationPointToNearest:
          if (distance > this.MaxDistance)
          {
            distance = double.NaN;
            break;
          }
          break;
      }
      return distance;
    }
  }
}
