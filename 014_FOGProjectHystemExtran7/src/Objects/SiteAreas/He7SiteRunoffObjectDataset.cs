/*
 * Decides whether a site runoff object may be assigned. It may be when the subclass reports it as
 * independently assignable, or when it does not really overlap a catchment.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	abstract class He7SiteRunoffObjectDataset : He7RunoffObjectDataset, IHe7SiteRunoffObjectDataset
	{
		public abstract bool IsIndependentlyAssignable(IFogObject fogObject);

		public override bool CanAssign(IFogObject fogObject)
		{
			return IsIndependentlyAssignable(fogObject) || !OverlapsWithCompatibleCatchment(fogObject);
		}

		public abstract void SetIndependentAssignmentNoValidation(IFogObject fogObject);

		public bool OverlapsWithCompatibleCatchment(IFogObject fogObject)
		{
			// just to be sure will catch everything
			try
			{
				IFogElement runoffSourceElement = Structure[fogObject.Group.GroupName];
				// Only site layers are checked; other layers never count as overlapping.
				if (!runoffSourceElement.IsSiteLayer)
				{
					return false;
				}

				IFogElement catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];

				var ownGeometryCopy = GeometryUtils.CopyAndProject(fogObject.Geometry, catchmentElement.ESRISpatialReference);
				var filter = GdbUtils.CreateSpatialFilter(FOGCursor.MakeFieldsList(catchmentElement, true, true), string.Empty, ownGeometryCopy, catchmentElement.Fields.ShapeFieldName,
					esriSpatialRelEnum.esriSpatialRelIntersects);

				try
				{
					using (var cursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, filter, true))
					{
						// The spatial filter is a coarse intersects test; each candidate polygon
						// is then checked with IsReallyIntersectingArea, and the first hit ends
						// the search.
						return cursor.Features.Any(f => GeometryUtils.IsReallyIntersectingArea(ownGeometryCopy, (IPolygon)f.Shape));
					}
				}
				finally
				{
					CommonUtils.ReleaseComObjects(filter, ownGeometryCopy);
				}
			}
			catch (Exception) { }

			return false;
		}
	}
}
