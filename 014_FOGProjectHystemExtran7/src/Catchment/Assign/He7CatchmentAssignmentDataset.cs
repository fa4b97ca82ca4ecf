/*
 * Storm-only assignment dataset for catchments. It keeps a catchment's link to an inlet in
 * StormInletID and its lock flag in LockedAssignment. It builds queries for valid catchments and
 * for catchments linked to given points, and hands reference clearing to
 * He7ConnectionPointReferenceCleaner configured with the same field names. It also selects
 * catchments on their layer by inlet ID. Every catchment counts as assignable and as
 * storm-connected, whatever its attribute values.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7CatchmentAssignmentDataset : HeAssignableDataset, IHe7AssignableDataset
    {
        /// <summary>
        /// Selections add to the layer's existing selection instead of replacing it.
        /// </summary>
        private const esriSelectionResultEnum COMBINATION_METHOD = esriSelectionResultEnum.esriSelectionResultAdd;

        public He7CatchmentAssignmentDataset(IFogElement catchmentElement)
            : base(catchmentElement)
        {
            IdField = Element.Fields["CatchmentID"];
        }

        /// <summary>
        /// A catchment is valid when CatchmentID is neither null nor empty and
        /// StormwaterTreatmentID is empty, so catchments routed to a stormwater treatment are
        /// excluded from assignment.
        /// </summary>
        public override IQueryFilter CreateAllValidQuery()
        {
            string fieldList = MakeCatchmentFieldList();
            string idFilter = FogQueryConstructor.FieldIsNotNullOrEmptyString(Element, "CatchmentID");
            string stormwaterTreatmentComplementFilter = FogQueryConstructor.FieldIsNullOrEmpty(Element, "StormwaterTreatmentID");
            string filter = FogQueryConstructor.And(idFilter, stormwaterTreatmentComplementFilter);
            return GdbUtils.CreateQueryFilter(fieldList, filter);
        }

        private string MakeCatchmentFieldList()
        {
            return string.Empty;
        }

        public override bool IsAssignmentAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        /// <summary>
        /// Both overloads return Storm without reading the source, so catchments never accept
        /// sanitary connections.
        /// </summary>
        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return HeSewerType.Storm;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer catchmentFeature)
        {
            return HeSewerType.Storm;
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeature feature)
        {
            // The IFeature overload forwards to the buffer overload, so both write identical
            // values.
            SaveAssignmentInFeature(assignment, (IFeatureBuffer)feature);
        }

        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            // A null LockedAssignment reads as unlocked.
            bool isLocked = Element.GetNullableRowValue<bool>(feature, "LockedAssignment") ?? false;
            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, Element.Fields.IDFieldName))
            {
                InletId = Element.GetRowValue<string>(feature, "StormInletID"),
                Locked = isLocked
            };
        }

        public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName)
        {
            // The flag chooses between the qualified and the plain name of StormInletID for the
            // where clause.
            string inletIdField = useQualifiedFieldName
                ? Element.Fields.GetQualifiedESRIName("StormInletID")
                : Element.Fields.FindESRIName("StormInletID");

            return GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.IdFieldInList(inletIdField, connectionPointIds));
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature)
        {
            // A null assignment clears the inlet and leaves the lock flag as it is; any other
            // assignment rewrites the lock flag.
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "StormInletID", inletId);
            if (assignment != null)
            {
                // The lock is stored only together with an inlet; e.g. Locked true with a null
                // InletId writes false.
                Element.SetRowValue(feature, "LockedAssignment", inletId != null && assignment.Locked);
            }
        }

        public void SavePartialAssignmentInFeature(IHe7PartialAreaAssignment assignment, IFeatureBuffer catchmentFeature)
        {
            // A null partial assignment changes nothing, unlike a null single assignment, which
            // clears StormInletID.
            if (assignment == null)
            {
                return;
            }

            // Only storm and combined points are written; a partial assignment to a sanitary point
            // leaves the catchment unchanged.
            if (assignment.ConnectionPointType == HeSewerType.Storm || assignment.ConnectionPointType == HeSewerType.Combined)
            {
                Element.SetRowValue(catchmentFeature, "StormInletID", assignment.InletId);
            }
        }

        /// <summary>
        /// A new cleaner is built for each call, always configured with this dataset's element and
        /// its three catchment field names.
        /// </summary>
        private He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
        {
            return new He7ConnectionPointReferenceCleaner
            {
                Element = Element,
                InletIdFieldName = "StormInletID",
                LockedFieldName = "LockedAssignment",
                StormwaterTreatmentFieldName = "StormwaterTreatmentID"
            };
        }

        public override void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds,
            IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReference(siteRow, connectionPointIds, options);
        }

        public override void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids,
            IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferencesForSources(ids, progressBar, options);
        }

        public override void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds,
            IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(connectionPointIds, progressBar, options);
        }

        public override void NullifyConnectionPointReferences(IFogProgressBar progressBar,
            IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(progressBar, options);
        }

        public override void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature,
            IFogRunoffAreaAssignment assignment)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            // A null assignment clears both the inlet and the lock, whereas
            // SaveAssignmentInFeature with null leaves the lock as it is.
            if (assignment == null)
            {
                NullifyPointReferenceToRunoffSource(feature);
                return;
            }

            // The partial check runs first, so an object implementing both interfaces is saved as
            // partial; any other assignment type writes nothing.
            if (assignment is IHe7PartialAreaAssignment)
            {
                SavePartialAssignmentInFeature((IHe7PartialAreaAssignment)assignment, feature);
                return;
            }

            if (assignment is IFogSingleConnectionRunoffAreaAssignment)
            {
                SaveAssignmentInFeature((IFogSingleConnectionRunoffAreaAssignment)assignment, feature);
            }
        }

        private void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature)
        {
            Element.SetRowValue(feature, "StormInletID", null);
            Element.SetRowValue(feature, "LockedAssignment", null);
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            // A null NoRunoff counts as false, so calculation is allowed unless the flag is
            // explicitly true.
            return !(Element.GetNullableRowValue<bool>(feature, "NoRunoff") ?? false);
        }

        public override void SelectAssignedArea(IEnumerable<string> inletIds)
        {
            // Nothing is selected for an empty element or for a layer that is missing, invalid or
            // hidden.
            if (Element.IsEmpty)
            {
                return;
            }

            IFeatureLayer catchmentLayer = Element.ESRIFeatureLayer;
            if (catchmentLayer == null || !catchmentLayer.Valid || !catchmentLayer.Visible)
            {
                return;
            }

            // The IDs are copied to a list so that the sequence is enumerated only once.
            inletIds = new List<string>(inletIds);
            string whereClause = FogQueryConstructor.IdFieldInList(Element, "StormInletID", inletIds);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            CartoUtils.SelectFeatures(catchmentLayer, queryFilter, COMBINATION_METHOD,
                                    justOne: false);

            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
