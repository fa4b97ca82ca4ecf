/*
 * Base for runoff source features whose catchment links are kept as rows of the catchment
 * connection table. Initialize reads the rows matching this object's area dataset and ID, derives
 * an assignment from them, hands it to the group dataset and sets the virtual lock value. Store
 * snapshots the stored ID and the dataset's existing assignment, then saves the feature. When an
 * inlet or the ID differs, it rewrites the connection rows and rereads them. Reset rereads rows
 * and assignment before the base reset.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	abstract class He7RunoffSourceObject : FogObject
	{
		protected He7RunoffSourceObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentGroup, feature, objectGroup, project)
		{
		}

		protected HEConnectionTableRowCollection ConnectionRows { get; set; }

		public IHe7RunoffAreaAssignment Assignment { get; private set; }

		/// <summary>
		/// Order matters: rows must be read before the assignment is derived, and IsModified is
		/// cleared last so the initial values do not mark the object as edited.
		/// </summary>
		protected void Initialize()
		{
			InitializeProperties();
			Init();

			ReadConnections();
			Assignment = GetAssignmentFromConnections();

			((IHe7RunoffObjectGroup) Group).RunoffObjectDataset.ApplyExistingAssignment(this, Assignment);

			// lock should be virtual property as it differs for different sewer ways
			// also it is not stored in database
			if (HasProperty(LOCK_RELATIONSHIP_VIRTUAL_PROPERTY))
			{
				// Locked only when at least one row exists and every row is locked; with no rows
				// the value is false.
				bool lockedValue = ConnectionRows.Count > 0 && ConnectionRows.All(connectionRow => connectionRow.Locked);
				SetValueNoValidation(LOCK_RELATIONSHIP_VIRTUAL_PROPERTY, lockedValue);
			}

			InitializeCustomValues();
			IsModified = false;
		}

		internal const string LOCK_RELATIONSHIP_VIRTUAL_PROPERTY = "LockRelationship";

		protected abstract void InitializeProperties();

		protected abstract void InitializeCustomValues();

		private void ReadConnections()
		{
			string whereClause = GetConnectionTableWhereClause(ID);
			ConnectionRows = ((IFogConnectionRowDataset)Structure.Catchment).GetConnectionTableRows(whereClause) as HEConnectionTableRowCollection ?? new HEConnectionTableRowCollection();
		}

		private string GetConnectionTableWhereClause(string id)
		{
			IFogElement connectionTableElement = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];
			// Single quotes are doubled for the SQL literal, e.g. A'1 becomes A''1; a null ID
			// produces an empty literal.
			string escapedId = id?.Replace("'", "''");
			// Matches rows by the dataset name of this object's group and by catchment ID.
			return $"({connectionTableElement.Fields.FindESRIName(He7StructureConstants.ConnectionTable.AREA_DATASET_NAME)}='" +
				$"{Structure[Group.GroupName].DBName}') AND ({connectionTableElement.Fields.FindESRIName(StructureConstants.ConnectionTable.CATCHMENT_ID)}='{escapedId}')";
		}

		private IHe7RunoffAreaAssignment GetAssignmentFromConnections()
		{
			var finder = new He7RunoffSourceConnectionTypeBatchFinder { Structure = Structure };
			IHe7RunoffSourceConnectionType connectionType = finder.FindConnectionType(Structure[Group.GroupName], ID, ConnectionRows);

			IHe7RunoffAreaAssignment assignment = new He7RunoffAreaAssignment(ID);
			assignment.UpdateByConnectionType(connectionType);
			return assignment;
		}

		protected virtual bool LockRelationship
		{
			get
			{
				if (HasProperty(LOCK_RELATIONSHIP_VIRTUAL_PROPERTY))
				{
					object val = GetValue(LOCK_RELATIONSHIP_VIRTUAL_PROPERTY);
					return val.ToBoolean();
				}

				// Without the virtual property, relationships are treated as locked.
				return true;
			}
		}

		protected IHeSimplifiedConnectionForAssignment GetConnectionPointById(string connectionPointId)
		{
			if (string.IsNullOrEmpty(connectionPointId))
			{
				throw new System.ArgumentException("Empty string is not allowed", nameof(connectionPointId));
			}

			IFogElement connectionPointLayer = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
			IQueryFilter connectionPointQuery = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(connectionPointLayer, true, true, connectionPointLayer.Fields.IDFieldName, He7StructureConstants.ConnectionPoints.TYPE),
				FogQueryConstructor.FieldEquals(connectionPointLayer, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID, connectionPointId));
			using (var connectionPointCursor = FOGCursor.MakeSearchCursor(connectionPointLayer.ESRITable, connectionPointQuery, true))
			{
				// Only the first matching feature is used; no match yields null instead of a
				// connection.
				IFeature connectionPointFeature = connectionPointCursor.Features.FirstOrDefault();
				if (connectionPointFeature == null)
				{
					return null;
				}

				var newConn = new HeSimplifiedConnectionForAssignment(connectionPointId);
				newConn.Shape = connectionPointFeature.ShapeCopy;
				newConn.SewerType = connectionPointLayer.GetNullableRowValue<HeSewerType>(connectionPointFeature, He7StructureConstants.ConnectionPoints.TYPE) ?? default(HeSewerType);
				return newConn;
			}
		}

        public override IFogObjectValidationResult ValidateObject()
		{
			// warning if overlaps with catchment
			var groupDataset = ((IHe7RunoffObjectGroup)Group).RunoffObjectDataset;
			var validationResult = new FOGObjectValidationResult();

			// Objects without connection rows are never reported as overlapping, whatever the
			// dataset says.
			bool isAssigned = ConnectionRows.Count > 0 && groupDataset.IsAssigned(this);

			bool overlapsWithCompatibleCathments = isAssigned && !groupDataset.CanAssign(this);

			// The overlap warning is returned alone, so base validation is skipped in that case.
			if (overlapsWithCompatibleCathments)
			{
				var result = new FOGValidationResult(Resources.WARNING_SITE_FEATURE_OVERLAPS_WITH_CATCHMENT,
					false, FogValidationResultTypes.Warning, null, null, this);

				validationResult.AddValidationResult(result);
				return validationResult;
			}

			return base.ValidateObject();
		}

        public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
		{
			return Structure.Validators.ValidateForLiveWarning(this, sName, value);
		}

		public override bool Store()
		{
            // Read before base.Store, so a changed key can be detected and the old rows found by
            // their previous ID.
            string originalId = (string)GetStoredValue(Group.KeyField);

			// Taken from the dataset before saving; it is both the comparison point and the
			// assignment passed to UpdateConnections.
			IHe7RunoffAreaAssignment originalAssignment = ((IHe7RunoffObjectGroup) Group).RunoffObjectDataset.StoreExistingAssignment(this);

			// edit connections
			bool createdSomething = base.Store();

            // Connections are rewritten when either inlet differs from the snapshot or the key
            // changed; otherwise the rows are left untouched.
            bool assignmentChanged = Assignment.SanitaryInletId != originalAssignment.SanitaryInletId ||
                Assignment.StormInletId != originalAssignment.StormInletId ||
                originalId != ID;

            if (assignmentChanged)
			{
				UpdateConnections(originalAssignment, originalId);
			}

			return createdSomething;
		}

		private void UpdateConnections(IHe7RunoffAreaAssignment newAssignment, string previousId)
		{
			// Storm runs before sanitary; when both inlets share one ID, the sanitary step leaves
			// that point to the storm row.
			HeConnectionTableRow stormRow = UpdateStormConnectionRow(newAssignment, previousId);
			HeConnectionTableRow sanitaryRow = UpdateSanitaryConnectionRow(newAssignment, previousId);

			foreach (HeConnectionTableRow connectionTableRow in ConnectionRows)
			{
				// Rows kept or created for the two inlets stay as they are; every other row is
				// flagged as not assigned and changed.
				if (connectionTableRow != sanitaryRow && connectionTableRow != stormRow)
				{
					connectionTableRow.Assigned = false;
					connectionTableRow.Changed = true;
				}
			}

			{
				// The where clause uses the previous ID, so rows stored under the old key are the
				// ones replaced. Afterwards CustomManualAssignment is reset and rows are reread
				// under the current ID.
				string whereClause = GetConnectionTableWhereClause(previousId);

				((IFogConnectionRowDataset)Structure.Catchment).SetConnectionTableRows(ConnectionRows, whereClause);
				Structure.Catchment.CustomManualAssignment.Reset();
				ReadConnections();
			}
		}

        private HeConnectionTableRow UpdateSanitaryConnectionRow(IHe7RunoffAreaAssignment newAssignment, string previousId)
		{
			// Existing row for the sanitary inlet, if any; an empty inlet ID skips both the row
			// lookup and the connection point query.
			HeConnectionTableRow sanitaryConnectionRow = !string.IsNullOrEmpty(newAssignment.SanitaryInletId) ? ConnectionRows.FindItemsByConnectionPointID(newAssignment.SanitaryInletId).FirstOrDefault() as HeConnectionTableRow : null;
			IHeSimplifiedConnectionForAssignment connectionPointForAssignment = !string.IsNullOrEmpty(newAssignment.SanitaryInletId) ? GetConnectionPointById(newAssignment.SanitaryInletId) : null;

            // If the inlet point is not found in the connection point layer, no row is kept for
            // it.
            if (connectionPointForAssignment == null)
            {
                sanitaryConnectionRow = null;
            }

			// When the sanitary inlet equals the storm inlet, nothing is created or updated here,
			// since UpdateStormConnectionRow has already handled that point.
			if (connectionPointForAssignment != null && newAssignment.StormInletId != newAssignment.SanitaryInletId)
			{
				// create new or update old
                bool paramsAreTheSame = ID == previousId && newAssignment.SanitaryInletId == Assignment.SanitaryInletId && sanitaryConnectionRow != null;
                if (!paramsAreTheSame)
				{
					if (sanitaryConnectionRow == null)
					{
						// New rows carry this group's dataset name, the current ID and lock
						// setting, a copy of the area geometry and the inlet point shape.
						sanitaryConnectionRow = new HeConnectionTableRow(-1, newAssignment.SanitaryInletId, Structure[Group.GroupName].DBName, ID, LockRelationship, true)
						{
							AreaGeometry = GeometryUtils.CreateCopy(Geometry),
							ConnectionPointGeometry = connectionPointForAssignment.Shape
						};

						ConnectionRows.Add(sanitaryConnectionRow);
					}
					else
					{
						sanitaryConnectionRow.CatchmentID = ID;
						sanitaryConnectionRow.Locked = LockRelationship;
						sanitaryConnectionRow.Assigned = true;
						sanitaryConnectionRow.Changed = true;
					}
				}
			}

			return sanitaryConnectionRow;
		}

        
        /// <summary>
        /// Mirrors the sanitary update for the storm inlet but has no equal-inlet check, so a
        /// shared inlet always gets its row here.
        /// </summary>
        private HeConnectionTableRow UpdateStormConnectionRow(IHe7RunoffAreaAssignment newAssignment, string previousId)
		{
			HeConnectionTableRow stormConnectionRow = !string.IsNullOrEmpty(newAssignment.StormInletId) ? ConnectionRows.FindItemsByConnectionPointID(newAssignment.StormInletId).FirstOrDefault() as HeConnectionTableRow : null;
			IHeSimplifiedConnectionForAssignment connectionPointForAssignment = !string.IsNullOrEmpty(newAssignment.StormInletId) ? GetConnectionPointById(newAssignment.StormInletId) : null;

			if (connectionPointForAssignment == null)
			{
				stormConnectionRow = null;
			}

			if (connectionPointForAssignment != null)
			{
			    // True when the ID and storm inlet match the current assignment and a row already
			    // exists; the row is then left as is.
			    bool stormConnectionIsDifferent = ID == previousId && newAssignment.StormInletId == Assignment.StormInletId && stormConnectionRow != null;
				if (!stormConnectionIsDifferent)
				{
					if (stormConnectionRow == null)
					{
						stormConnectionRow = new HeConnectionTableRow(-1, newAssignment.StormInletId, Structure[Group.GroupName].DBName, ID, LockRelationship, true)
						{
							AreaGeometry = GeometryUtils.CreateCopy(Geometry),
							ConnectionPointGeometry = connectionPointForAssignment.Shape
						};

						ConnectionRows.Add(stormConnectionRow);
					}
					else
					{
						stormConnectionRow.CatchmentID = ID;
						stormConnectionRow.Locked = LockRelationship;
						stormConnectionRow.Assigned = true;
						stormConnectionRow.Changed = true;
					}
				}
			}

			return stormConnectionRow;
		}

		public override void Reset()
		{
			ReadConnections();
			Assignment = GetAssignmentFromConnections();
			// Rows and assignment are refreshed from the connection table before the base reset.
			base.Reset();
		}
	}
}
