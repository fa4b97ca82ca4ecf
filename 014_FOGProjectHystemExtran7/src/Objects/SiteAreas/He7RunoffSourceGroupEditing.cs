/*
 * Writes runoff area assignments made in group editing into the connection table.
 * UpdateConnections reads the existing rows for the edited areas and loads the connection points
 * they name. A storm updater and a sanitary updater then find or create a row per assignment. Rows
 * nobody approved are marked unassigned, the rows are saved for the same areas, and the custom
 * manual assignment is reset.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	internal abstract class He7RunoffSourceGroupEditing : FogObjectGroupEditing
	{
		/// <summary>
		/// Rows read for the areas being updated. Both updaters add new rows to this collection,
		/// and it is what SaveRows writes.
		/// </summary>
		protected FOG.Project.FOG4HystemExtran.HEConnectionTableRowCollection m_connectionRows;
		/// <summary>
		/// Rows returned by an updater in the current run. Any other row in m_connectionRows is
		/// unassigned before saving.
		/// </summary>
		protected HashSet<HeConnectionTableRow> m_approvedTableRows;

		#region Collecting

		/// <summary>
		/// Collects current assignment data from FOGElementGroupEditing class instance.
		/// The method assumes that if change flag is set the modification contains assignment data
		/// </summary>
		protected IEnumerable<IHe7RunoffAreaAssignment> CollectExistingAssignments(IFogElementGroupEditing groupDescription)
		{
			// The element's object group must implement IHe7RunoffObjectGroup, or the cast throws.
			IHe7RunoffObjectGroup objectGroup = (IHe7RunoffObjectGroup) groupDescription.Element.FOGObjectGroup;
			return objectGroup.GroupRunoffObjectDataset.StoreExistingAssignments(groupDescription);
		}

		#endregion

		#region Implementation

		protected void UpdateConnections(IList<IHe7RunoffAreaAssignment> newAssignments)
		{
			IList<string> areaIds = newAssignments.Select(a => a.AreaId).ToList();
			// With no assignments, the connection table is neither read nor written.
			if (areaIds.Count == 0)
			{
				return;
			}

			// Order matters: rows must be approved before unapproved ones are cleared, and both
			// must finish before saving.
			CreateAndApproveConnectionRows(newAssignments, areaIds);
			RemoveNotApprovedRows();
			SaveRows(areaIds);
		}

		private void CreateAndApproveConnectionRows(IList<IHe7RunoffAreaAssignment> newAssignments, IEnumerable<string> areaIds)
		{
			// Both updaters share the same row collection and connection points; they differ only
			// in which inlet they read and which sewer types they accept.
			var sanitaryPipeUpdater = new SanitaryConnectionRowUpdater {RunoffSourceElement = Structure[GroupName]};
			var stormPipeUpdater = new StormConnectionRowUpdater {RunoffSourceElement = Structure[GroupName]};
			m_connectionRows = ReadConnections(areaIds);
			sanitaryPipeUpdater.ConnectionRows = stormPipeUpdater.ConnectionRows = m_connectionRows;
			stormPipeUpdater.ConnectionPoints = sanitaryPipeUpdater.ConnectionPoints = GetConnectionPointsInvolved(newAssignments);

			m_approvedTableRows = new HashSet<HeConnectionTableRow>();
			// Index of the rows by runoff source id, sized by the number of assignments and
			// disposed after the loop.
			using (IConnectionTableIndexForRunoffSource connectionTableIndex = m_connectionRows.ConstructIndexForRunoffSource(newAssignments.Count()))
			{
				foreach (IHe7RunoffAreaAssignment newAssignment in newAssignments)
				{
					IFogConnectionTableRowCollection connectionRowsForArea = connectionTableIndex.FindItemsByRunoffSourceID(newAssignment.AreaId);

					// Storm is processed before sanitary for each area. A row the sanitary updater
					// returns is approved as well.
					HeConnectionTableRow connectionRowForStormConnection = stormPipeUpdater.UpdateConnectionRow(newAssignment, connectionRowsForArea);
					if (connectionRowForStormConnection != null)
					{
						m_approvedTableRows.Add(connectionRowForStormConnection);
					}

					HeConnectionTableRow connectionRowForSanitaryConnection = sanitaryPipeUpdater.UpdateConnectionRow(newAssignment, connectionRowsForArea);
					if (connectionRowForSanitaryConnection != null)
					{
						m_approvedTableRows.Add(connectionRowForSanitaryConnection);
					}
				}
			}
		}

		private IHeSimplifiedConnectionsCollection GetConnectionPointsInvolved(IEnumerable<IHe7RunoffAreaAssignment> newAssignments)
		{
			// Collects both inlet ids of every assignment, dropping empty ids and duplicates. Each
			// assignment must be a simplified assignment for the casts.
			IEnumerable<string> connectionPointIds = newAssignments.SelectMany(a => new[] {((IHe7SimplifiedRunoffAreaAssignment) a).SanitaryInletId, ((IHe7SimplifiedRunoffAreaAssignment) a).StormInletId})
					.Where(id => !string.IsNullOrEmpty(id))
					.Distinct();

			return GetConnectionPointsById(connectionPointIds);
		}

		private HEConnectionTableRowCollection ReadConnections(IEnumerable<string> areaIds)
		{
			string query = GetConnectionTableWhereClause(areaIds);

			var existingPipes = ((IFogConnectionRowDataset) Structure.Catchment).GetConnectionTableRows(query) as HEConnectionTableRowCollection;
			// A null result, or one of another collection type, becomes an empty collection so the
			// later steps still work.
			return existingPipes ?? new HEConnectionTableRowCollection();
		}

		private string GetConnectionTableWhereClause(IEnumerable<string> areaIds)
		{
			IFogElement connectionTableDataset = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];
			// Selects rows whose area dataset name is this group's DB name and whose catchment id
			// is one of the edited areas.
			string IDEqualsClause = FogQueryConstructor.FieldEquals(connectionTableDataset, He7StructureConstants.ConnectionTable.AREA_DATASET_NAME, Structure[GroupName].DBName);
			string StormFieldInListClause = FogQueryConstructor.IdFieldInList(connectionTableDataset, StructureConstants.ConnectionTable.CATCHMENT_ID, areaIds);
			return FogQueryConstructor.And(IDEqualsClause, StormFieldInListClause);
		}

		private IHeSimplifiedConnectionsCollection GetConnectionPointsById(IEnumerable<string> connectionPointIds)
		{
			var connections = new HeSimplifiedConnectionsCollection();
			// Materialised once, so the Any check and the query build do not enumerate the source
			// twice. An empty list returns without a query.
			connectionPointIds = connectionPointIds.ToList();
			if (!connectionPointIds.Any())
			{
				return connections;
			}

			IFogElement connectionPointDataset = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];

			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
					FOGCursor.MakeFieldsList(connectionPointDataset, true, true, new[] {connectionPointDataset.Fields.IDFieldName, He7StructureConstants.ConnectionPoints.TYPE}),
					FogQueryConstructor.IdFieldInList(connectionPointDataset, connectionPointDataset.Fields.IDFieldName, connectionPointIds));
			using (FOGCursor connectionPointsCursor = FOGCursor.MakeSearchCursor(connectionPointDataset.ESRITable, queryFilter, true))
			{
				foreach (IFeature connectionPointFeature in connectionPointsCursor.Features)
				{
					string connectionPointId = connectionPointDataset.GetRowValue<string>(connectionPointFeature, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID);
					connections.Add(new HeSimplifiedConnectionForAssignment(connectionPointId)
					{
							Shape = connectionPointFeature.ShapeCopy,
							SewerType = connectionPointDataset.GetNullableRowValue<HeSewerType>(connectionPointFeature, He7StructureConstants.ConnectionPoints.TYPE) ?? default(HeSewerType)
					});
				}
			}
			return connections;
		}

		/// <summary>
		/// Rows are not removed. They are flagged unassigned and changed, so the save writes that
		/// state.
		/// </summary>
		private void RemoveNotApprovedRows()
		{
			foreach (HeConnectionTableRow connectionRow in m_connectionRows)
			{
				if (!m_approvedTableRows.Contains(connectionRow))
				{
					connectionRow.Assigned = false;
					connectionRow.Changed = true;
				}
			}
		}

		private void SaveRows(IEnumerable<string> areaIds)
		{
			// Saves with the same where clause used for reading, so the write is scoped to the
			// rows that were read.
			string query = GetConnectionTableWhereClause(areaIds);
			((IFogConnectionRowDataset) Structure.Catchment).SetConnectionTableRows(m_connectionRows, query);

			Structure.Catchment.CustomManualAssignment.Reset();
		}

		private abstract class ConnectionRowUpdater
		{
			/// <summary>
			/// New rows are created with the relationship unlocked.
			/// </summary>
			private const bool LOCK_RELATIONSHIP = false;

			public IHeSimplifiedConnectionsCollection ConnectionPoints { get; set; }
			public HEConnectionTableRowCollection ConnectionRows { get; set; }
			public IFogElement RunoffSourceElement { get; set; }
			protected abstract string GetInletId(IHe7RunoffAreaAssignment newAssignment);
			protected abstract bool IsNewConnectionRequired(IHe7RunoffAreaAssignment newAssignment, HeConnectionTableRow connectionRow);
			protected abstract bool IsConnectionPointAllowed(IHe7RunoffAreaAssignment newAssignment, IHeSimplifiedConnectionForAssignment connectionPoint);

			/// <summary>
			/// Finds the area's existing row for the inlet and checks the connection point's type.
			/// If the point is missing or of a disallowed type, it returns null, so any old row
			/// stays unapproved and is later unassigned. Otherwise it reuses the row or creates one
			/// when the subclass requires it.
			/// </summary>
			public HeConnectionTableRow UpdateConnectionRow(IHe7RunoffAreaAssignment newAssignment, IFogConnectionTableRowCollection connectionRowsForArea)
			{
				string connectionPointId = GetInletId(newAssignment);
				HeConnectionTableRow connectionRow = string.IsNullOrEmpty(connectionPointId)
						? null
						: connectionRowsForArea.FindItemsByConnectionPointID(connectionPointId).FirstOrDefault() as HeConnectionTableRow;

				IHeSimplifiedConnectionForAssignment connectionPointElement = ConnectionPoints.GetConnectionPointById(connectionPointId);
				if (connectionPointElement != null && !IsConnectionPointAllowed(newAssignment, connectionPointElement)) // wrong type
				{
					connectionPointElement = null; // let the code handle as absence of conneciton point
				}
				if(connectionPointElement == null)
				{
					connectionRow = null;
				}
				if (connectionPointElement != null && IsNewConnectionRequired(newAssignment, connectionRow))
				{
					// Id -1 marks a new row; both geometries are left null so no geometry is
					// copied.
					connectionRow = new HeConnectionTableRow(-1, connectionPointId, RunoffSourceElement.DBName, newAssignment.AreaId, LOCK_RELATIONSHIP, assigned: true)
					{
							AreaGeometry = null,
							ConnectionPointGeometry = null
					}; // prevent geometry transfer
					ConnectionRows.Add(connectionRow);
				}
				return connectionRow;
			}
		}

		private class StormConnectionRowUpdater : ConnectionRowUpdater
		{
			protected override string GetInletId(IHe7RunoffAreaAssignment newAssignment)
			{
				return ((IHe7SimplifiedRunoffAreaAssignment) newAssignment).StormInletId;
			}

			protected override bool IsNewConnectionRequired(IHe7RunoffAreaAssignment newAssignment, HeConnectionTableRow connectionRow)
			{
				// A storm row is created whenever the area has no row for the storm inlet yet.
				return connectionRow == null;
			}

			protected override bool IsConnectionPointAllowed(IHe7RunoffAreaAssignment newAssignment, IHeSimplifiedConnectionForAssignment connectionPoint)
			{
				// Storm may use a combined (Unspecified) point or a storm point.
				return connectionPoint.SewerType == HeSewerType.Unspecified || connectionPoint.SewerType == HeSewerType.Storm;
			}
		}

		private class SanitaryConnectionRowUpdater : ConnectionRowUpdater
		{
			protected override string GetInletId(IHe7RunoffAreaAssignment newAssignment)
			{
				return ((IHe7SimplifiedRunoffAreaAssignment) newAssignment).SanitaryInletId;
			}

			protected override bool IsNewConnectionRequired(IHe7RunoffAreaAssignment newAssignment, HeConnectionTableRow connectionRow)
			{
				// When the sanitary inlet is the same point as the storm inlet, no second row is
				// created; the storm updater handles that point.
				return ((IHe7SimplifiedRunoffAreaAssignment) newAssignment).StormInletId != ((IHe7SimplifiedRunoffAreaAssignment) newAssignment).SanitaryInletId && connectionRow == null;
			}

			protected override bool IsConnectionPointAllowed(IHe7RunoffAreaAssignment newAssignment, IHeSimplifiedConnectionForAssignment connectionPoint)
			{
				// If the storm inlet is a combined point, sanitary is disallowed, because the
				// combined connection already carries it.
				if (IsAssignedToCombinedAsStorm(newAssignment))
				{
					return false;
				}
				return connectionPoint.SewerType == HeSewerType.Unspecified || connectionPoint.SewerType == HeSewerType.Sanitary;
			}

			/// <summary>
			/// Overrides the existing assignment to combined by another assignment.
			/// </summary>
			private bool IsAssignedToCombinedAsStorm(IHe7RunoffAreaAssignment newAssignment)
			{
				// Returns true only when the storm inlet id is set, its point was loaded, and that
				// point has the Unspecified type.
				if (string.IsNullOrEmpty(((IHe7SimplifiedRunoffAreaAssignment) newAssignment).StormInletId))
				{
					return false;
				}
				IHeSimplifiedConnectionForAssignment stormConnection = ConnectionPoints.GetConnectionPointById(((IHe7SimplifiedRunoffAreaAssignment) newAssignment).StormInletId);
				if (stormConnection == null)
				{
					return false;
				}
				return stormConnection.SewerType == HeSewerType.Unspecified;
			}
		}

		#endregion
	}
}
