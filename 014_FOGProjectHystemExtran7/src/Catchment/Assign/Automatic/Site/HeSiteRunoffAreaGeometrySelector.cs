/*
 * Chooses the geometry that stands for a site area when distances are measured. Point inputs are
 * returned unchanged whatever the position. Centroid positions use the area's centroid, boundary
 * positions keep the original shape, representation-point positions build a geometry from
 * RepresentationPointClass, and an unknown position returns null.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	public class HeSiteRunoffAreaGeometrySelector
	{
		public FeatureRelativePosition RelativePosition { get; set; }

		public IFeatureClass RepresentationPointClass { get; set; }

		public IEnvelope DomainExtent { get; set; }

		public IGeometry SelectRunoffAreaRepresentationGeometry(IGeometry originalGeometry)
		{
			// Checked before the switch, so the IArea cast is never tried on a point.
			if (originalGeometry is IPoint)
			{
				return originalGeometry;
			}
			switch (RelativePosition)
			{
				case FeatureRelativePosition.CentroidToCentroid:
				case FeatureRelativePosition.CentroidToNearest:
					// The cast requires an area geometry such as a polygon.
					return ((IArea)originalGeometry).Centroid;

				case FeatureRelativePosition.BoundaryToCentroid:
				case FeatureRelativePosition.BoundaryToNearest:
					return originalGeometry;

				case FeatureRelativePosition.RepresentationPointToCentroid:
				case FeatureRelativePosition.RepresentationPointToNearest:
					return new He7MultipointRepresentationGeometryConstructor().GetRepresentationGeometry(originalGeometry, RepresentationPointClass);

				default:
					return null;
			}
		}
	}
}
