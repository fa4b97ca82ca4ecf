/*
 * Connects point runoff sources to the assignment model. It builds query filters on the ID and
 * InletID columns and reads and writes the InletID and LockedAssignment columns of a feature. It
 * also decides whether a source may connect to storm or sanitary sewers from its SewageType. The
 * base class's SetConnectionPointReferenceToRunoffSource sends each call to
 * SaveAssignmentInFeature, SavePartialAssignmentInFeature or NullifyPointReferenceToRunoffSource
 * here. The sewer type can come from a feature buffer already in memory, or from a source id,
 * which runs a search cursor. FreshWater maps to storm, and any other value, including a missing
 * one read as Domestic, maps to sanitary.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7RunoffPointSourceAssignmentDataset : He7RunoffSourceAssignmentDataset
    {
        public He7RunoffPointSourceAssignmentDataset(IFogElement element) : base(element) {}

        /// <summary>
        /// Valid sources are the rows whose ID field is neither null nor an empty string.
        /// </summary>
        public override IQueryFilter CreateAllValidQuery()
        {
			return GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName));
        }

		public override IQueryFilter CreateAllPossiblyCatchmentDependentQuery(IEnvelope envelope)
		{
			string notNullIdClause = FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName);
			// A null IndependentAssignment is treated like 0, so sources that never set the flag
			// still count as catchment dependent.
			string independentEqualsZero = FogQueryConstructor.FieldIsNullOrEquals(Element, "IndependentAssignment", 0);
			string combinationClause = FogQueryConstructor.And(notNullIdClause, independentEqualsZero);

			// With an envelope, only sources whose shape intersects it are returned; without one,
			// the attribute clause alone is applied to the whole dataset.
			if (envelope != null)
			{
				return GdbUtils.CreateSpatialFilter(string.Empty, combinationClause,
					envelope, Element.ESRIFeatureClass.ShapeFieldName,
					esriSpatialRelEnum.esriSpatialRelIntersects);
			}
			return GdbUtils.CreateQueryFilter(string.Empty, combinationClause);
		}

        public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName)
        {
            // The caller chooses between the qualified ESRI name of InletID and the plain one,
            // depending on the query context the filter is used in.
            string inletIdFieldName = useQualifiedFieldName ?
                Element.Fields.GetQualifiedESRIName("InletID") :
                Element.Fields.FindESRIName("InletID");
            return GdbUtils.CreateQueryFilter(String.Empty,
                                              FogQueryConstructor.IdFieldInList(inletIdFieldName, connectionPointIds));
        }

        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer feature)
        {
            // Only a storm source is limited to storm sewers. For example, SewageType FreshWater
            // gives Storm, while Domestic or an empty value gives Sanitary.
            return GetRunoffType(feature) != He7PointRunoffSourceType.Storm ? HeSewerType.Sanitary : HeSewerType.Storm;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return GetRunoffType(sourceId) != He7PointRunoffSourceType.Storm ? HeSewerType.Sanitary : HeSewerType.Storm;
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        public override void ProhibitCalculation(IFeature feature)
        {
        }

        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            // An empty InletID is turned into null, so readers see a single value meaning
            // "unassigned" and CanAssign is true in both cases.
            string inletId = Element.GetRowValue<string>(feature, "InletID");
            if (string.IsNullOrEmpty(inletId))
            {
                inletId = null;
            }
            // A null LockedAssignment is read as unlocked.
            bool locked = Element.GetNullableRowValue<bool>(feature, "LockedAssignment").GetValueOrDefault();
            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, Element.Fields.IDFieldName))
            {
                InletId = inletId,
                Locked = locked
            };
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature)
        {
            // A null assignment still writes InletID, clearing it to null, rather than skipping
            // the write.
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "InletID", inletId);
            // LockedAssignment is set to true for a locked assignment. An unlocked or cleared
            // assignment sets it to false.
            if ((assignment != null) && !string.IsNullOrEmpty(assignment.InletId) && assignment.Locked)
            {
                Element.SetRowValue(feature, "LockedAssignment", true);
            }
            else
            {
                Element.SetRowValue(feature, "LockedAssignment", false);
            }
        }

        /// <summary>
        /// A partial assignment only sets InletID and leaves LockedAssignment unchanged. A null
        /// assignment writes nothing.
        /// </summary>
        public override void SavePartialAssignmentInFeature(IHe7PartialAreaAssignment assignment, IFeatureBuffer siteFeature)
		{
            if (assignment == null)
                return;

            Element.SetRowValue(siteFeature, "InletID", assignment.InletId);
        }

        /// <summary>
        /// Unlike SaveAssignmentInFeature with a null assignment, which writes false, this clears
        /// both columns to null.
        /// </summary>
        protected override void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature)
        {
            Element.SetRowValue(feature, "InletID", null);
            Element.SetRowValue(feature, "LockedAssignment", null);
        }

        public override bool IsContainingConnectionPointReference(IFeature feature)
        {
            return !string.IsNullOrEmpty(Element.GetRowValue<string>(feature, "InletID"));
        }

        private He7PointRunoffSourceType GetRunoffType(IFeatureBuffer siteFeature)
        {
            // A missing SewageType defaults to Domestic, so the source is classed as sanitary.
            He7PointSourceSewageType sewageType =
                Element.GetNullableRowValue<He7PointSourceSewageType>(siteFeature, "SewageType")
                       .GetValueOrDefault(He7PointSourceSewageType.Domestic);
            
            return sewageType == He7PointSourceSewageType.FreshWater ? 
                He7PointRunoffSourceType.Storm : He7PointRunoffSourceType.Sanitary;
        }

        private He7PointRunoffSourceType GetRunoffType(string sourceId)
        {
            // The lookup matches the Name column, not the ID field. Only Name and SewageType are
            // fetched, and the first matching row decides the result.
            string whereClause = FogQueryConstructor.FieldEquals(Element, "Name", sourceId);
			var filter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(Element, true, false,
				new []{ "Name", "SewageType"}), whereClause);
            using (var cursor = FOGCursor.MakeSearchCursor(Element, filter, true))
            {
                if (cursor.GetNext())
                {
                    IRow row = cursor.CurrentRow;
                    He7PointSourceSewageType? sewageType =
                        Element.GetNullableRowValue<He7PointSourceSewageType>(row, "SewageType");
                    return sewageType.GetValueOrDefault(He7PointSourceSewageType.Domestic) ==
                        He7PointSourceSewageType.FreshWater ?
                        He7PointRunoffSourceType.Storm : He7PointRunoffSourceType.Sanitary;
                }
            }
            // Reached only when no row has that Name. The cursor has already been disposed by the
            // using block.
            throw new FogValidationException($"Point source with id {sourceId} does not exist");
        }

		public override bool IsCatchmentIndependentAssignment(IFeature feature)
		{
			// A null flag means dependent, which matches the "null or 0" rule in
			// CreateAllPossiblyCatchmentDependentQuery.
			return Element.GetNullableRowValue<bool>(feature, "IndependentAssignment").GetValueOrDefault();
		}
		
		/// <summary>
		/// A new cleaner is built on each call, set to the same InletID and LockedAssignment
		/// columns that this class reads and writes.
		/// </summary>
		protected override He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
		{
            return new He7ConnectionPointReferenceCleaner
            {
                Element = Element,
                InletIdFieldName = "InletID",
                LockedFieldName = "LockedAssignment"
            };
        }

        public override void SelectAssignedArea(IEnumerable<string> inletIds)
        {
            // Selection is skipped without error when there is no data, no layer, or the layer is
            // invalid or hidden.
            if (Element.IsEmpty || Element.ESRIFeatureLayer == null)
                return;
            
            var layer = Element.ESRIFeatureLayer;
            if (!layer.Valid || !layer.Visible)
            {
                return;
            }
            string whereClause = FogQueryConstructor.IdFieldInList(Element, "InletID", inletIds);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            // Features whose InletID is in inletIds are added to the current selection. The COM
            // query filter is released right after.
            CartoUtils.SelectFeatures(layer, queryFilter, COMBINATION_METHOD, false);
            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
