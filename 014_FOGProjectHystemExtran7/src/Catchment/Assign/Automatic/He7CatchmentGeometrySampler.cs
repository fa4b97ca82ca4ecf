/*
 * Turns a catchment geometry into the geometry that distances are measured from. Depending on
 * RelativePosition, that is the catchment's centroid, the catchment geometry itself, or a
 * multipoint of the representation points lying inside it.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using System;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  internal sealed class He7CatchmentGeometrySampler
  {
    public ESRI.ArcGIS.Geodatabase.IFeatureClass RepresentationPointClass { get; set; }

    public FeatureRelativePosition RelativePosition { get; set; }

    public ESRI.ArcGIS.Geometry.IGeometry ConstructRepresentationGeometry(
      ESRI.ArcGIS.Geometry.IGeometry catchmentGeometryForConnectionPoint)
    {
      // Null, empty or zero-area geometries yield null instead of a sample. The IArea cast
      // requires an area geometry such as a polygon.
      return GeometryUtils.IsNullOrEmpty(catchmentGeometryForConnectionPoint) || ((IArea) catchmentGeometryForConnectionPoint).Area == 0.0 ? null : this.DoConstructRepresentationGeometry(catchmentGeometryForConnectionPoint);
    }

    private ESRI.ArcGIS.Geometry.IGeometry DoConstructRepresentationGeometry(
      ESRI.ArcGIS.Geometry.IGeometry catchmentGeometryForConnectionPoint)
    {
      // Only the catchment-side half of the position picks the result here; the connection-point
      // half is used by the distance measurer. Any unlisted value throws.
      switch (this.RelativePosition)
      {
        case FeatureRelativePosition.CentroidToCentroid:
        case FeatureRelativePosition.CentroidToNearest:
          return ((IArea) catchmentGeometryForConnectionPoint).Centroid;
        case FeatureRelativePosition.BoundaryToCentroid:
        case FeatureRelativePosition.BoundaryToNearest:
          return catchmentGeometryForConnectionPoint;
        case FeatureRelativePosition.RepresentationPointToCentroid:
        case FeatureRelativePosition.RepresentationPointToNearest:
          return new He7MultipointRepresentationGeometryConstructor().GetRepresentationGeometry(catchmentGeometryForConnectionPoint, this.RepresentationPointClass);
        default:
          throw new InvalidOperationException("Unexpected value for RelativePosition");
      }
    }
  }
}
