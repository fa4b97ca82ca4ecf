/*
 * Precomputes, for a group edit, whether each changed runoff source feature intersects any
 * catchment. CatchmentElement must be set before Initialize. Initialize records the edited
 * element, builds a catchment spatial index and then fills a map from OID to intersection status,
 * which IsIntersecting only reads.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	sealed class He7RunoffSourceIntersectionDetectorForGroupEditing
	{
		private FogSpatialIndexQuery m_catchmentQuery;

		/// <summary>
		/// Holds entries only for changed objects found in the feature class; looking up any other
		/// OID throws KeyNotFoundException, so callers test Changed first.
		/// </summary>
		private IDictionary<int, bool> m_intersectingStatusByOid;

		public IFogElement CatchmentElement { get; set; }

		public IFogElement RunoffSourceElement { get; private set; }

		public void Initialize(IFogElementGroupEditing groupDescription)
		{
			RunoffSourceElement = groupDescription.Element;

			m_catchmentQuery = BuildSpatialIndex();
			m_intersectingStatusByOid = CreateIntersectionsMap(groupDescription);
		}

		private FogSpatialIndexQuery BuildSpatialIndex()
		{
			var catchmentsExtent = CreateExtent();

			var catchmentQuery = FogSpatialIndexQuery.CreateForEntireClass(CatchmentElement.ESRIFeatureClass, null, catchmentsExtent);
			// Catchment shapes are returned in the runoff source reference, so they can be tested
			// directly against the source feature shapes.
			catchmentQuery.OutputSpatialReference = RunoffSourceElement.ESRIFeatureClass.GetSpatialReference();
			return catchmentQuery;
		}

		private IEnvelope CreateExtent()
		{
			IEnvelope catchmentsExtent = GetEnvelope(CatchmentElement);
			// The catchment extent is projected into the runoff source reference before the union,
			// so both envelopes share one coordinate system and the index extent also covers
			// sources lying beyond the catchments.
			GeometryUtils.Project(catchmentsExtent, RunoffSourceElement.ESRIFeatureClass);

			IEnvelope runoffSourceElementExtent = GetEnvelope(RunoffSourceElement);

			catchmentsExtent.Union(runoffSourceElementExtent);
			return catchmentsExtent;
		}

		private static IEnvelope GetEnvelope(IFogElement element)
		{
			return ((IGeoDataset) element.ESRIFeatureClass).Extent;
		}

		private IDictionary<int, bool> CreateIntersectionsMap(IFogElementGroupEditing groupDescription)
		{
			IDictionary<int, bool> result = new Dictionary<int, bool>();
			IFogElement runoffSourceElement = groupDescription.Element;
			IEnumerable<int> changedOids = groupDescription.Objects.Where(o => o.Changed).Select(o => o.OID).ToList();
			// With no changed objects the query is skipped and the map stays empty.
			if (!changedOids.Any())
			{
				return result;
			}

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList(runoffSourceElement, changedOids));
            using (var cursor = FOGCursor.MakeSearchCursor(runoffSourceElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    result[feature.OID] = m_catchmentQuery.HasIntersectingFeatureOids(feature.Shape);
                }
            }

		    return result;
		}

		public bool IsIntersecting(IFogGroupEditedObject groupEditedObject)
		{
			return m_intersectingStatusByOid[groupEditedObject.OID];
		}
	}
}
