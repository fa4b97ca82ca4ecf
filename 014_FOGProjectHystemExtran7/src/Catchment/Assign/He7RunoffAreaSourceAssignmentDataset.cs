/*
 * Stores and queries the storm sewer assignments of runoff area features, keeping the assigned
 * inlet in StormInletID and its lock in LockedAssignment. The query builders pick valid rows,
 * catchment-dependent rows or rows connected to given inlets. The read and save methods convert
 * between those fields and assignment objects, and the cleaner it creates uses the same field
 * names for bulk nullification. Each method here that writes StormInletID then calls the virtual
 * UpdateGeometry hook, which does nothing in this class.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7RunoffAreaSourceAssignmentDataset : He7RunoffSourceAssignmentDataset
    {
        #region Construstors

        public He7RunoffAreaSourceAssignmentDataset(IFogElement element) : base(element)
        {
        }

        #endregion

        #region Public Methods

        public override IQueryFilter CreateAllValidQuery()
        {
            // Valid rows have a non-empty id and no stormwater treatment id.
            string idCondition = FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName);

            string swTreatmentCondition =
                FogQueryConstructor.FieldIsNullOrEmpty(Element, "StormwaterTreatmentID");

            string filterCondition = FogQueryConstructor.And(idCondition, swTreatmentCondition);

            return GdbUtils.CreateQueryFilter(string.Empty, filterCondition);
        }

        public override IQueryFilter CreateAllPossiblyCatchmentDependentQuery(IEnvelope envelope)
        {
            string idCondition = FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName);

            // Null counts as not independent, so rows with no IndependentAssignment value are
            // included.
            string filterCondition =
                FogQueryConstructor.FieldIsNullOrEquals(Element, "IndependentAssignment", false);

            string queryCondition = FogQueryConstructor.And(idCondition, filterCondition);

            // With an envelope, the same condition is combined with an intersects test against the
            // feature class shape field.
            return envelope is null
                       ? GdbUtils.CreateQueryFilter(string.Empty, queryCondition)
                       : GdbUtils.CreateSpatialFilter(
                           string.Empty,
                           queryCondition,
                           envelope,
                           Element.ESRIFeatureClass.ShapeFieldName,
                           esriSpatialRelEnum.esriSpatialRelIntersects);
        }

        public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(
            IEnumerable<string> connectionPointIds, bool useQualifiedFieldName)
        {
            // The flag picks a qualified or a plain field name for StormInletID; the filter then
            // matches rows whose inlet id is in the given list.
            string fieldName = useQualifiedFieldName
                                   ? Element.Fields.GetQualifiedESRIName("StormInletID")
                                   : Element.Fields.FindESRIName("StormInletID");

            string queryCondition = FogQueryConstructor.IdFieldInList(fieldName, connectionPointIds);

            return GdbUtils.CreateQueryFilter(string.Empty, queryCondition);
        }

        /// <summary>
        /// Both overloads return Storm, whatever the feature or id.
        /// </summary>
        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer feature)
        {
            return HeSewerType.Storm;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return HeSewerType.Storm;
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            // Only an explicit true in NoRunoff forbids calculation; null counts as allowed.
            return Element.GetNullableRowValue<bool>(feature, "NoRunoff") != true;
        }

        public override void ProhibitCalculation(IFeature feature)
        {
            Element.SetRowValue(feature, "NoRunoff", true);
        }

        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            // A null lock value reads as unlocked.
            var locked = Element.GetNullableRowValue<bool>(feature, "LockedAssignment") == true;

            var inletId = Element.GetRowValue<string>(feature, "StormInletID");
            // Empty strings become null, so an unassigned inlet reads as null. Example: a
            // StormInletID of "" with a null LockedAssignment gives InletId null and Locked false.
            if (string.IsNullOrEmpty(inletId))
            {
                inletId = null;
            }

            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, Element.Fields.IDFieldName))
                   {
                       InletId = inletId, Locked = locked
                   };
        }

        public override void SaveAssignmentInFeature(
            IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature)
        {
            // A null assignment writes null into StormInletID.
            var secondId = assignment?.InletId;

            Element.SetRowValue(feature, "StormInletID", secondId);

            // A null assignment leaves the lock flag as it is; any other assignment rewrites it.
            if (assignment != null)
            {
                // The lock is stored as true only together with a non-null inlet id, so Locked
                // true with InletId null saves false.
                Element.SetRowValue(feature, "LockedAssignment", secondId != null && assignment.Locked);
            }

            // The hook receives the inlet id just written, which is null when the reference was
            // cleared.
            UpdateGeometry(feature, secondId);
        }

        public override bool IsContainingConnectionPointReference(IFeature feature)
        {
            // Null and empty both mean no reference.
            return !string.IsNullOrEmpty(Element.GetRowValue<string>(feature, "StormInletID"));
        }

        public override void SavePartialAssignmentInFeature(
            IHe7PartialAreaAssignment assignment, IFeatureBuffer siteFeature)
        {
            if (assignment is null)
            {
                return;
            }

            // Only Combined or Storm connection types are written, and any other type leaves the
            // feature unchanged; LockedAssignment is never touched here.
            if (assignment.ConnectionPointType is HeSewerType.Combined or HeSewerType.Storm)
            {
                Element.SetRowValue(siteFeature, "StormInletID", assignment.InletId);

                UpdateGeometry(siteFeature, assignment.InletId);
            }
        }

        #endregion

        #region Protected Methods

        protected override void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature)
        {
            Element.SetRowValue(feature, "StormInletID", null);
            // SaveAssignmentInFeature writes false when no inlet id is set, but here the lock
            // field is set to null.
            Element.SetRowValue(feature, "LockedAssignment", null);

            UpdateGeometry(feature, null);
        }

        public override bool IsCatchmentIndependentAssignment(IFeature siteFeature)
        {
            // Uses the same null-as-false reading as the dependent-rows query, so each row falls
            // on exactly one side.
            return Element.GetNullableRowValue<bool>(siteFeature, "IndependentAssignment") == true;
        }

        protected override He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
        {
            // The cleaner gets this dataset's field names, so its lock and stormwater filters act
            // on LockedAssignment and StormwaterTreatmentID.
            return new He7ConnectionPointReferenceCleaner
                   {
                       Element = Element,
                       InletIdFieldName = "StormInletID",
                       LockedFieldName = "LockedAssignment",
                       StormwaterTreatmentFieldName = "StormwaterTreatmentID"
                   };
        }

        public override void SelectAssignedArea(IEnumerable<string> inletIds)
        {
            // Nothing is selected for an empty element, a missing layer, or a layer that is
            // invalid or hidden.
            if (Element.IsEmpty || Element.ESRIFeatureLayer is null)
            {
                return;
            }

            IFeatureLayer catchmentLayer = Element.ESRIFeatureLayer;
            if (!catchmentLayer.Valid || !catchmentLayer.Visible)
            {
                return;
            }

            string filterString = FogQueryConstructor.IdFieldInList(Element, "StormInletID", inletIds);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filterString);

            // esriSelectionResultAdd adds the matches to the layer's current selection instead of
            // replacing it.
            CartoUtils.SelectFeatures(
                catchmentLayer, queryFilter, esriSelectionResultEnum.esriSelectionResultAdd, false);

            CommonUtils.ReleaseComObject(queryFilter);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// An empty virtual hook, called after each write of StormInletID in this class; an
        /// overriding class can adjust the geometry for the new inlet id.
        /// </summary>
        protected virtual void UpdateGeometry(IFeatureBuffer feature, string pipeId)
        {
        }

        #endregion
    }
}
