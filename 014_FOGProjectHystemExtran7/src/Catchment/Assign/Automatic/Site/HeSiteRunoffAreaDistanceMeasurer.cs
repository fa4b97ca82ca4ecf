/*
 * Measures the distance between a site area's representation geometry and a connection point given
 * as a polyline. For the three ToCentroid positions the polyline is replaced by its midpoint;
 * otherwise the whole polyline is used. CentroidToCentroid measures point to point, the other
 * known positions use IProximityOperator, and an unknown position yields NaN.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	public class HeSiteRunoffAreaDistanceMeasurer
	{
		public FeatureRelativePosition RelativePosition { get; set; }

		public double GetDistanceToConnectionPoint(IGeometry catchmentRepresentationGeometry, IPolyline conPointGeometry)
		{
			IGeometry conPointConvertedGeometry = GetConnectionPointGeometry(conPointGeometry);
			switch (RelativePosition)
			{
				case FeatureRelativePosition.CentroidToCentroid:
					// Both casts need points, so the representation geometry must already be a
					// point; the selector returns a centroid or point input for this position.
					return GeometryUtils.GetDistanceBetweenTwoPoints((IPoint)catchmentRepresentationGeometry, (IPoint)conPointConvertedGeometry);

				case FeatureRelativePosition.CentroidToNearest:
				case FeatureRelativePosition.BoundaryToCentroid:
				case FeatureRelativePosition.BoundaryToNearest:
				case FeatureRelativePosition.RepresentationPointToCentroid:
				case FeatureRelativePosition.RepresentationPointToNearest:
					return ((IProximityOperator)catchmentRepresentationGeometry).ReturnDistance(conPointConvertedGeometry);

				default:
					return double.NaN;
			}
		}

		private IGeometry GetConnectionPointGeometry(IPolyline conPointGeometry)
		{
			if (RelativePosition == FeatureRelativePosition.CentroidToCentroid ||
				RelativePosition == FeatureRelativePosition.BoundaryToCentroid ||
				RelativePosition == FeatureRelativePosition.RepresentationPointToCentroid)
			{
				// The point starts at 0,0 in the polyline's spatial reference, and QueryPoint then
				// overwrites it. With asRatio true, 0.5 is half the length: for a 10-unit line the
				// point lies 5 units along it.
				IPoint toCentroidGeometry = GeometryUtils.CreatePointAsIs(0, 0, conPointGeometry.SpatialReference);
				conPointGeometry.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, toCentroidGeometry);
				return toCentroidGeometry;
			}
			else
			{
				return conPointGeometry;
			}
		}
	}
}
