/*
 * Stores a stormwater-treatment feature's link to an inlet in a single InletID field. It builds
 * query filters for rows with a valid id and for rows linked to given inlets, and it adds the
 * linked features to the layer selection. The four Nullify overloads each build a new
 * He7ConnectionPointReferenceCleaner configured for InletID alone and forward to it. The allowed
 * connection range is fixed to storm, every feature may be assigned and calculated, and
 * assignments read back are never locked.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using esriSelectionResultEnum = ESRI.ArcGIS.Carto.esriSelectionResultEnum;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7StormwaterTreatmentAssignmentDataset : HeAssignableDataset
    {
        /// <summary>
        /// Adds matching features to the layer's current selection instead of replacing it, so
        /// repeated calls accumulate.
        /// </summary>
        private const esriSelectionResultEnum COMBINATION_METHOD = esriSelectionResultEnum.esriSelectionResultAdd;

        public He7StormwaterTreatmentAssignmentDataset(IFogElement element)
            : base(element)
        {
            // CreateAllValidQuery uses IdField to keep only rows whose StormwaterTreatmentID is
            // neither null nor an empty string.
            IdField = Element.Fields["StormwaterTreatmentID"];
        }

        public override IQueryFilter CreateAllValidQuery()
        {
            string onlyNotEmptyId = FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName);
            return GdbUtils.CreateQueryFilter(string.Empty, onlyNotEmptyId);
        }

        public override void SelectAssignedArea(IEnumerable<string> inletIds)
        {
            // Returns without touching any selection when the element is empty, has no feature
            // layer, or its layer is invalid or hidden.
            if (Element.IsEmpty || Element.ESRIFeatureLayer == null)
            {
                return;
            }

            IFeatureLayer featureLayer = Element.ESRIFeatureLayer;

            if (!featureLayer.Valid || !featureLayer.Visible)
            {
                return;
            }

            inletIds = inletIds.ToList();

            string idInList = FogQueryConstructor.IdFieldInList(Element, "InletID", inletIds);
            IQueryFilter query = GdbUtils.CreateQueryFilter(string.Empty, idInList);
            CartoUtils.SelectFeatures(featureLayer, query, COMBINATION_METHOD, false);
            // The query filter is a COM object and is released once the selection has been made.
            CommonUtils.ReleaseComObject(query);
        }

        public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName)
        {
            // The flag chooses between the qualified and the plain ESRI name of InletID. The
            // one-argument base overload passes false, which selects the plain name.
            string inletIdFieldName = useQualifiedFieldName
                ? Element.Fields.GetQualifiedESRIName("InletID")
                : Element.Fields.FindESRIName("InletID");

            string idInList = FogQueryConstructor.IdFieldInList(inletIdFieldName, connectionPointIds);
            return GdbUtils.CreateQueryFilter(string.Empty, idInList);
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature)
        {
            // A null assignment writes null to InletID, which clears the inlet link.
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "InletID", inletId);
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeature feature)
        {
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "InletID", inletId);
        }

        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            // The area id comes from the element's IDFieldName, not from StormwaterTreatmentID.
            // Locked is always false because no lock field is read, which matches the null
            // LockedFieldName given to the cleaner.
            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, Element.Fields.IDFieldName))
            {
                InletId = Element.GetRowValue<string>(feature, "InletID"),
                Locked = false
            };
        }

        public override void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds, IHe7NullifyConnectionPointReferenceOptions options)
        {
            // Each Nullify overload creates its own cleaner and passes its arguments through
            // unchanged.
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReference(siteRow, connectionPointIds, options);
        }

        public override void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferencesForSources(ids, progressBar, options);
        }

        public override void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(connectionPointIds, progressBar, options);
        }

        public override void NullifyConnectionPointReferences(IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
        {
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(progressBar, options);
        }

        public override void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature, IFogRunoffAreaAssignment assignment)
        {
            // The assignment argument is ignored, and the inlet reference is cleared whatever the
            // assignment holds.
            Element.SetRowValue(feature, "InletID", null);
        }

        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer catchmentFeature)
        {
            // Both overloads allow only storm connections, whatever the feature or source id.
            return HeSewerType.Storm;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return HeSewerType.Storm;
        }

        public override bool IsAssignmentAllowed(IFeatureBuffer feature)
        {
            // There is no restriction per feature. Assignment and calculation are allowed for
            // every feature.
            return true;
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        private He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
        {
            // Only InletID is named. The lock and stormwater-treatment field names are passed as
            // null.
            return new He7ConnectionPointReferenceCleaner
            {
                Element = this.Element,
                InletIdFieldName = "InletID",
                LockedFieldName = null,
                StormwaterTreatmentFieldName = null
            };
        }
    }
}
