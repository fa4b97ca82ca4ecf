/*
 * Finds the existing manhole feature nearest to a given point within a search area. The point is
 * projected into the manhole feature class's coordinate system for distance measurement. The
 * search area is the bare point, or, when the tolerance is positive, a circle of that radius
 * around the point. Each feature returned by the spatial query is measured, and the closest one is
 * kept as a reference holding its location, object ID and manhole ID. Null is returned when the
 * query finds nothing.
 */
using System;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Extension.Network.Design
{
	/// <summary>
	/// Class that is used to find if there is an existing manhole that could be snapped by some point
	/// </summary>
	class FogExistingManholeSnapper
	{
		public double SnappingTolerance { get; set; }

		public ISpatialReference MapSpatialReference { get; set; }

		public IFogStructure Structure { get; set; }

		public IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
		{
			ExistingManholeReference    result          = null;
			IFogElement             manholeLayer        = this.Structure[StructureConstants.Manholes.ELEMENT_NAME];
			IFeatureClass           manholesMapFGDB     = manholeLayer.ESRIFeatureClass;

			// Distances below are measured in the feature class's coordinates, so the input point
			// is projected there once, up front.
			IPoint manholePointInManholesFGDB = GeometryUtils.CopyAndProject(currentManholePoint, manholesMapFGDB);

			IGeometry searchGeometry = GeometryUtils.CreateCopy(currentManholePoint);

			double snappingTolerance = this.SnappingTolerance;
			// With zero or negative tolerance the search geometry stays a copy of the point
			// itself.
			if (snappingTolerance > 0)				
			{
				// The circle radius is snappingTolerance in the input point's units, e.g. 2.0
				// gives a radius of 2; the circle is then projected to the map's spatial
				// reference.
				searchGeometry = GeometryUtils.CreateCirclePolygon(
					GeometryUtils.CreateCopy(currentManholePoint), snappingTolerance);

				GeometryUtils.Project(searchGeometry, this.MapSpatialReference);
			}

			// The search geometry is calibrated and projected to the feature class so the spatial
			// filter compares like with like.
			GeometryUtils.Calibrate(searchGeometry, manholesMapFGDB);
			GeometryUtils.Project(searchGeometry, manholesMapFGDB);

			IQueryFilter spatialFilter = GdbUtils.CreateSpatialFilter(searchGeometry, manholesMapFGDB);
			
			// Starting at Double.MaxValue makes the first feature always win.
			double minDist = Double.MaxValue;
			
			using (FOGCursor c = FOGCursor.MakeSearchCursor(manholesMapFGDB, spatialFilter, true))
			{
				foreach (IFeature f in c.Features)
				{
					IPoint featureLocationPoint = f.Shape as IPoint;

					double distToSnappingManhole = GeometryUtils.GetDistanceBetweenTwoPoints(
						manholePointInManholesFGDB, featureLocationPoint);

					// Only a strictly smaller distance replaces the current best, so on a tie the
					// earlier feature is kept.
					if (distToSnappingManhole >= minDist)
					{
						continue;
					}

					minDist = distToSnappingManhole;

					string manholeId = manholeLayer.GetRowValue<string>(
						f, StructureConstants.Manholes.MANHOLE_ID);

					// One reference object is created for the first hit and then overwritten in
					// place by each closer feature.
					if (result == null)
					{
						result = new ExistingManholeReference(f.ShapeCopy as IPoint)
						{
							FeatureOid = f.OID, 
							FeatureId = manholeId
						};
					}
					else
					{
						result.Location = f.ShapeCopy as IPoint;
						result.FeatureOid = f.OID;
						result.FeatureId = manholeId;
					}
				}
			}

			return result;
		}
	}
}
