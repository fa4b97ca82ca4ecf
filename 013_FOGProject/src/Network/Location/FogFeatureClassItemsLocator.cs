/*
 * Returns the id strings of the features in a feature class that intersect a selection geometry.
 * It runs the same projected spatial query as the element locator, but on a plain feature class
 * with a named id field.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.Network.Location
{
	public class FogFeatureClassItemsLocator
	{
		public List<string> Find(IFeatureClass featureClass, string idFieldName, IGeometry selection)
		{
			var results = new List<string>();

			var projectedSelection = selection.CopyAndProject(((IGeoDataset)featureClass).SpatialReference);
			// The column position is looked up once by name and reused for every row the cursor
			// yields.
			var idFieldIndex = featureClass.FindField(idFieldName);

			var spatialFilter = GdbUtils.CreateSpatialFilter(FogQueryConstructor.MakeFieldsList(featureClass.OIDFieldName, featureClass.ShapeFieldName, idFieldName),
			                                                 FogQueryConstructor.FieldIsNotNull(idFieldName), projectedSelection, featureClass.ShapeFieldName,
			                                                 esriSpatialRelEnum.esriSpatialRelIntersects);
			using (var cursor = FOGCursor.MakeSearchCursor(featureClass, spatialFilter, true))
			{
				// Results go into a list, so two features with the same id add that id twice. The
				// empty-shape and empty-id filtering matches the element locator.
				foreach (var id in (projectedSelection.IsNullOrEmpty() ? cursor.Features.Select(feature => new { feature, id = (string)feature.GetRowValue(idFieldIndex) }).Where(b => !string.IsNullOrEmpty(b.id)).Select(b => b.id)
				                    : cursor.Features.Where(feature => !feature.Shape.IsNullOrEmpty()).Select(feature => new { feature, id = (string)feature.GetRowValue(idFieldIndex) }).Where(b => !string.IsNullOrEmpty(b.id)).Select(b => b.id)))
				{
					results.Add(id);
				}
			}

			spatialFilter.ReleaseComObject();
			projectedSelection.ReleaseComObject();

			return results;
		}
	}
}
