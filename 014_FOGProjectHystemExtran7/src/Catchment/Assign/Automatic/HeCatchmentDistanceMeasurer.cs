using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  public class HeCatchmentDistanceMeasurer
  {
    public FeatureRelativePosition RelativePosition { get; set; }

    public double MaxDistance { get; set; }

    /// <summary>
    /// Returns NaN when the mode is unknown or, for some modes, when the distance exceeds
    /// MaxDistance.
    /// </summary>
    public double GetDistanceToConnectionPoint(ESRI.ArcGIS.Geometry.IGeometry catchmentGeometryForConnectionPoint, ESRI.ArcGIS.Geometry.IPolyline conPointGeometry)
    {
      double num = double.NaN;
      switch (this.RelativePosition)
      {
        case FeatureRelativePosition.CentroidToCentroid:
          IPoint geometry1 = (IPoint) catchmentGeometryForConnectionPoint;
          // The line midpoint stands in for the connection point centroid. The 0.5 is a ratio
          // because asRatio is true.
          IPoint asIs = GeometryUtils.CreatePointAsIs(0.0, 0.0, conPointGeometry.SpatialReference);
          conPointGeometry.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, asIs);
          num = GeometryUtils.GetDistanceBetweenTwoPoints(geometry1, asIs);
          break;
        case FeatureRelativePosition.CentroidToNearest:
          IPoint geometry2 = (IPoint) catchmentGeometryForConnectionPoint;
          num = ((IProximityOperator) conPointGeometry).ReturnDistance((IGeometry) geometry2);
          break;
        case FeatureRelativePosition.BoundaryToCentroid:
        case FeatureRelativePosition.RepresentationPointToCentroid:
          IPoint asIs1 = GeometryUtils.CreatePointAsIs(0.0, 0.0, conPointGeometry.SpatialReference);
          conPointGeometry.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, asIs1);
          num = ((IProximityOperator) catchmentGeometryForConnectionPoint).ReturnDistance((IGeometry) asIs1);
          break;
        case FeatureRelativePosition.BoundaryToNearest:
        case FeatureRelativePosition.RepresentationPointToNearest:
          num = ((IProximityOperator) catchmentGeometryForConnectionPoint).ReturnDistance((IGeometry) conPointGeometry);
          break;
      }
      if (double.IsNaN(num))
        return num;
      // CentroidToNearest and BoundaryToNearest are never capped here. With MaxDistance 0, every
      // capped mode rejects any positive distance.
      switch (this.RelativePosition)
      {
        case FeatureRelativePosition.CentroidToCentroid:
        case FeatureRelativePosition.BoundaryToCentroid:
        case FeatureRelativePosition.RepresentationPointToCentroid:
        case FeatureRelativePosition.RepresentationPointToNearest:
          if (num > this.MaxDistance)
          {
            num = double.NaN;
            break;
          }
          break;
      }
      return num;
    }
  }
}
