using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Utils;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Objects.VirtualArea
{
	/// <summary>
	/// Redraws virtual areas as circles whose area equals the stored model area. Areas with a
	/// virtual location are centred on the midpoint of their linked pipe, or on a shared spot right
	/// of the pipe network when no pipe is found.
	/// </summary>
	class He7VirtualAreaGeometryUpdater
	{
		private readonly IFogStructure m_structure;
		private readonly IFogElement m_virtualAreaElement;
		private readonly IFogElement m_pipeElement;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="structure"></param>
		public He7VirtualAreaGeometryUpdater(IFogStructure structure)
		{
			m_structure = structure;
			m_virtualAreaElement = m_structure["VirtualArea"];
			m_pipeElement = m_structure["Pipe"];
		}

		/// <summary>
		/// Updates the geometry of the virtual areas with the given id
		/// </summary>
		/// <param name="oid"></param>
		/// <param name="considerSizeChange">If true, virtual areas with a real location are included as well</param>
		public void UpdateGeometryForVirtualAreaId(int oid, bool considerSizeChange)
		{
			string id = m_virtualAreaElement.GetIdFromOid(oid);
			UpdateGeometryForVirtualAreaId(id, considerSizeChange);
		}

		/// <summary>
		/// Updates the geometry of the virtual areas with the given id
		/// </summary>
		/// <param name="id"></param>
		/// <param name="considerSizeChange">If true, virtual areas with a real location are included as well</param>
		public void UpdateGeometryForVirtualAreaId(string id, bool considerSizeChange)
		{
			var ids = new[] { id };
			UpdateGeometryForVirtualAreaIds(ids, considerSizeChange);
		}

		/// <summary>
		/// Updates the geometry of the virtual areas with the given ids. If ids is null, all virtual areas are selected.
		/// </summary>
		/// <param name="ids"></param>
		/// <param name="considerSizeChange">If true, virtual areas with a real location are included as well</param>
		public void UpdateGeometryForVirtualAreaIds(string[] ids, bool considerSizeChange)
		{
			if (ids != null && ids.Length == 0) return; //Do not do anything if the list of ids is empty but not null

			// Without a size change only areas with a virtual location are rewritten, so areas
			// placed at a real location keep their shape. A size change takes every matching area
			// and keeps real-located ones on their own centroid.
			IQueryFilter queryFilter = considerSizeChange ? MakeQueryFilter(ids) : MakeQueryFilter(ids, true);
			// Every feature the cursor returns must have an entry here, because centers[id] below
			// throws KeyNotFoundException for a missing name.
			IDictionary<string, IPoint> centers = GetCentersForVirtualAreas(ids, considerSizeChange);

			using (var cursor = FOGCursor.MakeUpdateCursor(m_virtualAreaElement.ESRIFeatureClass, queryFilter))
			{
				foreach (IFeature feature in cursor.Features)
				{
					string id = m_virtualAreaElement.GetRowValue<string>(feature, "Name");
					// A null model area counts as 1 square metre, so the circle never collapses to
					// nothing.
					double area = m_virtualAreaElement.GetNullableRowValue<double>(feature, "ModelArea") ?? 1d;

					var area2 = feature.Shape as IArea;

					// The shape is rewritten only when its centroid has moved by 0.001 or more on
					// either axis, or its area differs by 0.1 or more. Unchanged features are not
					// written back.
					if (area2 == null ||
						!(Math.Abs(area2.Centroid.X - centers[id].X) < 0.001) ||
						!(Math.Abs(area2.Centroid.Y - centers[id].Y) < 0.001) ||
						!(Math.Abs(area2.Area - area) < 0.1))
					{
						// Math.Max keeps the area at least 1, so a zero or negative model area
						// still yields a 1 square metre circle.
						feature.Shape = GeometryUtils.CreateCircleForArea(Math.Max(area, 1d), centers[id]);

						cursor.UpdateCurrent();
					}
				}
			}
		}

		/// <summary>
		/// Updates the geometry of the virtual areas that are connected to the
		/// pipes with the ids in the given pipe id collection.
		/// </summary>
		/// <param name="pipeIds">The pipes with the given ids</param>
		public void UpdateVirtualAreaGeometriesForPipesConnected(IEnumerable<string> pipeIds)
		{
			// The array is built once, so the sequence is not enumerated twice. A null sequence
			// throws here.
			string[] pipeIdsArray = (pipeIds as string[]) ?? pipeIds.ToArray();

			if (!pipeIdsArray.Any()) return; //Do not do anything if the list of ids is empty but not null

			var areaIds = new HashSet<string>();

			string qryPipeIdPart = FogQueryConstructor.IdFieldInList(m_virtualAreaElement, "StormInletID", pipeIdsArray);
			string virtualLocationPart = FogQueryConstructor.FieldIsNotEqual(m_virtualAreaElement, "VirtualLocation", 0);
			string combinedQuery = FogQueryConstructor.And(new string[] { qryPipeIdPart, virtualLocationPart });

			var queryFilter = FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, combinedQuery);

			using (var cursor = FOGCursor.MakeSearchCursor(m_virtualAreaElement, queryFilter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					string id = m_virtualAreaElement.GetRowValue<string>(row, "Name");
					if (!string.IsNullOrEmpty(id)) areaIds.Add(id);
				}
			}

			// If no matching area is found, an empty array is passed on and the callee returns at
			// once. Passing null instead would rewrite every area.
			UpdateGeometryForVirtualAreaIds(areaIds.ToArray(), false);
		}

		/// <summary>
		/// Creates a query filter based on the given ids
		/// </summary>
		/// <param name="ids">The ids of virtual areas in question. If null, all virtual areas matching the location criterion are selected</param>
		/// <param name="virtualLocation">Indicates whether virtual areas shall be included or excluded from the selection</param>
		/// <returns>The newly created query filter</returns>
		private IQueryFilter MakeQueryFilter(IEnumerable<string> ids, bool virtualLocation)
		{
			string qryPartVirtualLocation;
			if (virtualLocation) qryPartVirtualLocation = FogQueryConstructor.FieldIsNotEqual(m_virtualAreaElement, "VirtualLocation", 0);
			else qryPartVirtualLocation = FogQueryConstructor.FieldEquals(m_virtualAreaElement, "VirtualLocation", 0);

			string qryPartIds;
			if (ids != null)
			{
				qryPartIds = FogQueryConstructor.IdFieldInList(m_virtualAreaElement, "Name", ids);
				qryPartIds = FogQueryConstructor.And(new string[] { qryPartIds, qryPartVirtualLocation });
			}
			else qryPartIds = qryPartVirtualLocation;

			return FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, qryPartIds);
		}

		/// <summary>
		/// Creates a query filter based on the given id
		/// </summary>
		/// <param name="ids">The ids of virtual areas in question. If null, no filter is created and all virtual areas are selected.</param>
		/// <returns>The newly created query filter</returns>
		private IQueryFilter MakeQueryFilter(IEnumerable<string> ids)
		{
			// A null filter lets the cursor return every row.
			if (ids == null) return null;

			string qryPartIds = FogQueryConstructor.IdFieldInList(m_virtualAreaElement, "Name", ids);
			return FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, qryPartIds);
		}

		/// <summary>
		/// Determines the geographic center for the pipe with the given id. If no pipe is connected, this tries to locate an unassigned area.
		/// </summary>
		/// <param name="pipeId">The id of the pipe in question.</param>
		/// <returns></returns>
		public IPoint GetPipeCenter(string pipeId)
		{
			if (string.IsNullOrEmpty(pipeId)) return CreateUnassignedAreaCenter();

			string[] ids = new[] { pipeId };
			var centersForPipes = GetPipeCenters(ids);

			try
			{
				// If the pipe is not found, the lookup throws and the unassigned spot is returned
				// instead.
				return centersForPipes[pipeId];
			}
			catch (KeyNotFoundException)
			{
				return CreateUnassignedAreaCenter();
			}
		}

		/// <summary>
		/// For each virtual area with id from the given id collection, this determines the correct center in the geographic context.
		/// </summary>
		/// <param name="ids">The ids of the virtual areas to consider. Null is interpreted as all virtual areas.</param>
		/// <param name="includeVirtualAreasWithRealLocation">If true, the method determines the center even for virtual areas with a specific location. If false, these virtual areas are ignored.</param>
		/// <returns></returns>
		private IDictionary<string, IPoint> GetCentersForVirtualAreas(string[] ids, bool includeVirtualAreasWithRealLocation)
		{
			IDictionary<string, IPoint> result = new Dictionary<string, IPoint>();

			if (includeVirtualAreasWithRealLocation)
			{
				IQueryFilter queryFilterReal = MakeQueryFilter(ids, false);
				using (var cursor = FOGCursor.MakeSearchCursor(m_virtualAreaElement, queryFilterReal, true))
				{
					foreach (IFeature feature in cursor.Features)
					{
						string id = m_virtualAreaElement.GetRowValue<string>(feature, "Name");

						// Names must be unique. A second real-located area with the same name
						// stops the whole update with a validation error.
						if (result.ContainsKey(id)) throw new Common.Controls.FogValidationException(string.Format(Properties.Resources.NAME_NOT_UNIQUE_TEMPLATE, id, m_virtualAreaElement.DisplayName));

						result.Add(id, He7SafeAreaCentroidProvider.GetCentroid(feature.Shape));
					}
				}
			}

			IQueryFilter queryFilter = MakeQueryFilter(ids, true);

			IDictionary<string, string> pipeIds = new Dictionary<string, string>();
			HashSet<string> validPipeIds = new HashSet<string>();
			using (var cursor = FOGCursor.MakeSearchCursor(m_virtualAreaElement, queryFilter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					string id = m_virtualAreaElement.GetRowValue<string>(row, "Name");
					string stormInletId = m_virtualAreaElement.GetRowValue<string>(row, "StormInletID");

					if (!string.IsNullOrEmpty(stormInletId))
					{
						// Dictionary.Add throws if two virtual-located areas share a name.
						pipeIds.Add(id, stormInletId);
						validPipeIds.Add(stormInletId);
					}
				}
			}

			IDictionary<string, IPoint> centersForPipes = GetPipeCenters(validPipeIds.ToArray());

			// The ids come from every row, not only virtual-located ones. Real-located areas are
			// already in result when they were included, and so are skipped here.
			string[] virtualAreaIds = ids ?? GetAllIds();
			foreach (string id in virtualAreaIds.Where(id => !(result.ContainsKey(id))))
			{
				IPoint center;
				if (pipeIds.ContainsKey(id))
				{
					string pipeId = pipeIds[id];
					// Only a pipe center that exists and is not null is used. Any other case falls
					// back to the unassigned spot.
					if (!string.IsNullOrEmpty(id) && centersForPipes.ContainsKey(pipeId) && centersForPipes[pipeId] != null) center = centersForPipes[pipeId];
					else center = CreateUnassignedAreaCenter();
				}
				else center = CreateUnassignedAreaCenter();

				// Every unassigned area gets the same point, so such areas end up stacked on top
				// of each other.
				result.Add(id, center);
			}

			return result;
		}

		/// <summary>
		/// Gets ids of all virtual areas
		/// </summary>
		/// <returns></returns>
		private string[] GetAllIds()
		{
			var result = new HashSet<string>();

			using (var cursor = FOGCursor.MakeSearchCursor(m_virtualAreaElement, null, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					string id = m_virtualAreaElement.GetRowValue<string>(row, "Name");
					result.Add(id);
				}
			}

			return result.ToArray();
		}

		/// <summary>
		/// Gets a dictionary of center points for the pipe with the given pipe ids.
		/// </summary>
		/// <param name="pipeIds"></param>
		/// <returns></returns>
		private IDictionary<string, IPoint> GetPipeCenters(string[] pipeIds)
		{
			IDictionary<string, IPoint> result = new Dictionary<string, IPoint>();

			// An empty id list returns an empty result without any query.
			if (pipeIds.Length < 1) return result;

			string qryPipeIdPart = FogQueryConstructor.IdFieldInList(m_pipeElement, "PipeID", pipeIds);
			var queryFilter = FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, qryPipeIdPart);

			using (var cursor = FOGCursor.MakeSearchCursor(m_pipeElement, queryFilter, true))
			{
				foreach (IFeature feature in cursor.Features)
				{
					string id = m_pipeElement.GetRowValue<string>(feature, "PipeID");
					var line = (IPolyline)feature.Shape;
					// The center is the midpoint of the straight line from the start to the end
					// vertex, not a point on a curved path. For example, (0,0) to (10,4) gives
					// (5,2).
					var center = new PointClass
                    {
                        X = 0.5 * (line.FromPoint.X + line.ToPoint.X),
                        Y = 0.5 * (line.FromPoint.Y + line.ToPoint.Y)
                    };

					// For a duplicate pipe id, the first feature found wins.
					if (!result.ContainsKey(id)) result.Add(id, center);
				}
			}

			return result;
		}
		
		/// <summary>
		/// Creates a pipe center far away at the right edge of the area with some distance.
		/// </summary>
		/// <returns></returns>
		private IPoint CreateUnassignedAreaCenter()
		{
			var spatialReference = m_virtualAreaElement.ESRISpatialReference;
			// The extent is refreshed first, so the spot follows the pipes as they are now.
			GdbUtils.UpdateFeatureClassExtent(m_pipeElement.ESRIFeatureClass);
			var extent = GeometryUtils.CopyAndProject<IEnvelope>(((IGeoDataset)m_pipeElement.ESRIFeatureClass).Extent, spatialReference);
			// The point lies 100 metres, converted to map units, right of the pipe extent, at its
			// lowest Y. With no pipes the point is (0,0).
			double x = GeometryUtils.IsNullOrEmpty(extent) ? 0d : extent.XMax + GeometryUtils.GetDistanceFromMeters(spatialReference, 100d);
			double y = GeometryUtils.IsNullOrEmpty(extent) ? 0d : extent.YMin;

			return GeometryUtils.CreatePointAsIs(x, y, spatialReference);
		}
	}
}
