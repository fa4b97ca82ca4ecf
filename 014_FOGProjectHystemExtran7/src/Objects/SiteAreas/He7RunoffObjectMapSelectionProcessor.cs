using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.Objects.FromMap;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	/// <summary>
	/// Map selection processor for all runoff object groups.
	/// </summary>
	abstract class He7RunoffObjectMapSelectionProcessor : FogObjectSimpleMapSelectionProcessor
	{
		/// <summary>
		/// Returns the key of the single compatible connection point hit by the query geometry;
		/// zero hits or more than one hit both give null. The query geometry is released here, so
		/// callers must pass a copy they do not reuse.
		/// </summary>
		protected static string FindCompatibleIdInSelection(IGeometry queryGeometry, string compatibleSewerTypeWhereClause, IFogElement conPointElement)
		{
			string newSelectedTargetId = null;
			// FOGObjectGroup is the easiest way to check whether the element is a group layer partition
			string keyFieldName = conPointElement.FOGObjectGroup?.KeyField ?? conPointElement.Fields.IDFieldName;
			var spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, compatibleSewerTypeWhereClause, queryGeometry, conPointElement.Fields.ShapeFieldName,
				esriSpatialRelEnum.esriSpatialRelIntersects);

			using (var cursor = FOGCursor.MakeSearchCursor(conPointElement.ESRIFeatureClass, spatialFilter, true))
			{
				if (cursor.GetNext())
				{
					IFeature f = cursor.CurrentFeature;
					newSelectedTargetId = (string)f.GetRowValue(conPointElement.Fields.FindESRIIndex(keyFieldName));
					if (cursor.GetNext())
					{
						// more than 1 points in the selection, mustn't select it
						newSelectedTargetId = null;
					}
				}
			}

			CommonUtils.ReleaseComObjects(spatialFilter, queryGeometry);

			return newSelectedTargetId;
		}
	}
}
