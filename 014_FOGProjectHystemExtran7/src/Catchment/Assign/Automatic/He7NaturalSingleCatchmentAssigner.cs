/*
 * Automatically assigns one catchment to connection points by shared boundary, the "natural"
 * method. DoAssign builds the catchment's area from the connection-point geometry and seeds a
 * default assignment from the connection table. It then searches sewer-type-compatible connection
 * points inside that area. LocateInletAndAssignByNatural takes, for each sewer type, the first
 * point whose border with the area is long enough. It adds a combined connection, or a storm
 * connection plus an optional sanitary one, and the result is saved back into the catchment
 * feature.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
	internal sealed class He7NaturalSingleCatchmentAssigner : He7SingleCatchmentAssigner
	{
		private readonly He7CatchmentDescriptionFactory m_catchmentDescriptionFactory = new He7CatchmentDescriptionFactory();

		public override bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea)
		{
			// Assignment counts as possible only when the connection type found for this catchment
			// in the existing connections has a sewer type other than Unspecified.
			IHe7RunoffSourceConnectionType connectionTypeForCatchment = RunoffConnectionsDictionary.GetConnectionType(CatchmentElement, existingConnectionsForArea);
			return connectionTypeForCatchment.SewerType != HeSewerType.Unspecified;
		}

		/// <summary>
		/// Makes automatic assignment with natural method
		/// </summary>
		protected override void DoAssign()
		{
			HeSewerType catchmentType = GetCatchmentType(CatchmentFeature);
			IGeometry catchmentGeometry = ConnectionPoints.GetGeometryForConnectionPoints(CatchmentFeature);
			// An empty or zero-area geometry means no area could be formed from the connection
			// points, so nothing is assigned or saved.
			if (GeometryUtils.IsNullOrEmpty(catchmentGeometry) || ((IArea) catchmentGeometry).Area == 0) // Catchment is not made from points
			{
				return;
			}

			string currentCatchmentId = (string) GdbUtils.GetRowValue(CatchmentFeature, m_catchmentIdField.ESRIIndex);
			var defaultAssignmentDescription = m_catchmentDescriptionFactory.CreateLightExistingArea(CatchmentFeature, currentCatchmentId, catchmentGeometry, CatchmentElement);

			// The default assignment is adjusted by the connection type already recorded in the
			// connection table for this catchment id, which sets the CanAssign* flags checked
			// later.
			IHe7RunoffSourceConnectionType connectionType = RunoffConnectionsDictionary.GetConnectionType(CatchmentElement, currentCatchmentId, ConnectionTableRowCollection);
			defaultAssignmentDescription.Assignment.UpdateByConnectionType(connectionType);

			// The filter has to be prepared before Search, which uses it to limit the cursor to
			// points compatible with the catchment's sewer type and geometry.
			ConnectionPoints.PrepareSewerTypeCompatibleFilter(catchmentType, catchmentGeometry);
			using (FOGCursor connectionPointFeatureCursor = ConnectionPoints.Search())
			{
				LocateInletAndAssignByNatural(defaultAssignmentDescription, connectionPointFeatureCursor);
				((IHe7CatchmentAssignmentDataset) CatchmentDataset).SaveAssignmentInFeature((IHe7SimplifiedRunoffAreaAssignment) defaultAssignmentDescription.Assignment, CatchmentFeature);
			}
		}

		private void LocateInletAndAssignByNatural(He7CatchmentDescription catchmentDescription, FOGCursor connectionPointFeatureCursor)
		{
			// A shared border shorter than twice the dataset precision is treated as a sliver and
			// ignored. For example, a precision of 0.001 gives a minimum border length of 0.002.
			const double sliverThreshold = 2;
			double precision = GdbUtils.GetDatasetPrecision(ConnectionPointElement.ESRIFeatureClass);
			double reduceLengthDelta = sliverThreshold * precision;

			var currentCatchmentAssignment = catchmentDescription.Assignment;

			var connectionPointIdBySewerType = new Dictionary<HeSewerType, string>();
			// Cursor order decides the winner, because only the first qualifying point of each
			// sewer type is kept.
			foreach (IFeature connectionPoint in connectionPointFeatureCursor.Features)
				// the order is important
			{
				CancelValidator.ValidateCanceled();

				string connectionPointId = ConnectionPointElement.GetRowValue<string>(connectionPoint, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID);
				if (string.IsNullOrEmpty(connectionPointId))
				{
					continue;
				}

				HeSewerType sewerType = ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPoint, He7StructureConstants.ConnectionPoints.TYPE) ?? HeSewerType.Unspecified;
				// Once a sewer type has a point, later points of that type are not intersected at
				// all.
				if (!connectionPointIdBySewerType.ContainsKey(sewerType))
				{
					IGeometry connectionPointGeometry = connectionPoint.Shape;
					var connectionPointGeometryOperator = (ITopologicalOperator) catchmentDescription.GeometryForConnectionPoint;
					// Intersecting in one dimension yields the line the point's shape shares with
					// the catchment area.
					ICurve commonBorder = (ICurve) connectionPointGeometryOperator.Intersect(connectionPointGeometry, esriGeometryDimension.esriGeometry1Dimension);
					if (commonBorder.IsEmpty || commonBorder.Length < reduceLengthDelta)
					{
						continue;
					}
					connectionPointIdBySewerType[sewerType] = connectionPointId;
					// Searching stops early once a combined (Unspecified) point is found and
					// combined is allowed, or once both a storm point and a sanitary point are
					// found.
					if (connectionPointIdBySewerType.ContainsKey(HeSewerType.Unspecified) && currentCatchmentAssignment.CanAssignCombined
							|| connectionPointIdBySewerType.ContainsKey(HeSewerType.Storm) && connectionPointIdBySewerType.ContainsKey(HeSewerType.Sanitary))
					{
						break;
					}
				}
			}

			// Priority is combined first, then storm. Sanitary is added only together with storm,
			// so a catchment that found only a sanitary point gets no new connection.
			if (connectionPointIdBySewerType.ContainsKey(HeSewerType.Unspecified) && currentCatchmentAssignment.CanAssignCombined)
			{
				AddConnection(currentCatchmentAssignment, HeSewerType.Unspecified, connectionPointIdBySewerType[HeSewerType.Unspecified]);
			}
			else if (connectionPointIdBySewerType.ContainsKey(HeSewerType.Storm) && currentCatchmentAssignment.CanAssignStorm)
			{
				AddConnection(currentCatchmentAssignment, HeSewerType.Storm, connectionPointIdBySewerType[HeSewerType.Storm]);
				if (connectionPointIdBySewerType.ContainsKey(HeSewerType.Sanitary) && currentCatchmentAssignment.CanAssignSanitary)
				{
					AddConnection(currentCatchmentAssignment, HeSewerType.Sanitary, connectionPointIdBySewerType[HeSewerType.Sanitary]);
				}
			}
		}
	}
}
