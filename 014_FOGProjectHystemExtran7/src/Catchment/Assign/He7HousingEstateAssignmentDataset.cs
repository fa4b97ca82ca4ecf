/*
 * Links housing-estate site features to storm inlets, treating every feature as a storm-layer
 * source with one connection. That connection lives in the storm-inlet field, beside a lock flag
 * and a no-runoff flag. The list queries match features whose storm-inlet value is among given
 * connection point IDs, and SelectAssignedArea reuses that query to extend the map selection.
 * ReadAssignment and SaveAssignmentInFeature move a single-connection assignment in and out of
 * those fields. Partial assignments, nullification and the reference cleaner touch only the
 * storm-inlet and lock fields.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Basestructures;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    /// <summary>
    /// Housing estate assignments.
    /// </summary>
    internal sealed class He7HousingEstateAssignmentDataset : He7RunoffSourceAssignmentDataset
    {
        public He7HousingEstateAssignmentDataset(IFogElement element)
            : base(element, SiteLayerType.Storm)
        {
        }

        /// <summary>
        /// Matches every feature whose ID field is neither null nor an empty string.
        /// </summary>
        public override IQueryFilter CreateAllValidQuery()
        {
            return GdbUtils.CreateQueryFilter(
                string.Empty,
                FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName));
        }

        /// <summary>
        /// Every valid feature counts as possibly catchment-dependent, since
        /// IsCatchmentIndependentAssignment answers false for every feature.
        /// </summary>
        public override IQueryFilter CreateAllPossiblyCatchmentDependentQuery()
        {
            return CreateAllValidQuery();
        }

        /// <summary>
        /// Matches features whose storm-inlet ID is one of the given connection point IDs, the same
        /// test SelectAssignedArea uses.
        /// </summary>
        public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds)
        {
            return GdbUtils.CreateQueryFilter(
                string.Empty,
                FogQueryConstructor.IdFieldInList(
                    Element,
                    He7StructureConstants.SiteAreas.STORM_INLET_ID,
                    connectionPointIds));
        }

        /// <summary>
        /// Both overloads answer Storm whatever feature or source ID is passed, matching the storm
        /// site layer type given to the base constructor.
        /// </summary>
        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer feature)
        {
            return HeSewerType.Storm;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return HeSewerType.Storm;
        }

        public override bool IsAssignmentAllowed(IFeatureBuffer feature)
        {
            return false;
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            // A null no-runoff value counts as false, so calculation is allowed unless the flag is
            // explicitly true: null gives true, false gives true, true gives false.
            var flag = Element.GetNullableRowValue<bool>(feature, He7StructureConstants.SiteAreas.NO_RUNOFF);
            var b = flag.HasValue && flag.GetValueOrDefault();
            return !b;
        }

        public override void ProhibitCalculation(IFeature feature)
        {
            // Sets the same flag IsCalculationAllowed reads, so calculation is refused for this
            // feature afterwards.
            Element.SetRowValue(feature, He7StructureConstants.SiteAreas.NO_RUNOFF, true);
        }

        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            // A null lock value reads as unlocked.
            var flag = Element.GetNullableRowValue<bool>(feature, He7StructureConstants.SiteAreas.LOCKED_ASSIGNMENT);
            var locked = flag.HasValue && flag.GetValueOrDefault();
            var inletId = Element.GetRowValue<string>(feature, He7StructureConstants.SiteAreas.STORM_INLET_ID);
            // An empty inlet field is turned into null, so empty and null fields yield the same
            // unassigned result.
            if (string.IsNullOrEmpty(inletId))
            {
                inletId = null;
            }

            // The area ID is read from the new-estate ID field, while the inlet and lock come from
            // the site-area fields.
            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, He7StructureConstants.NewEstateAreas.ID))
            {
                InletId = inletId,
                Locked = locked
            };
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer siteFeature)
        {
            // A null assignment writes null into the storm-inlet field, removing the connection.
            var stormInletId = assignment?.InletId;
            Element.SetRowValue(siteFeature, He7StructureConstants.SiteAreas.STORM_INLET_ID, stormInletId);
            // A null assignment leaves the lock flag as it is; any other assignment rewrites it.
            if (assignment != null)
            {
                // The lock is kept only with an inlet: Locked true with InletId null stores false.
                Element.SetRowValue(siteFeature, He7StructureConstants.SiteAreas.LOCKED_ASSIGNMENT, stormInletId != null && assignment.Locked);
            }
        }

        public override bool IsContainingConnectionPointReference(IFeature feature)
        {
            // Reads the same field ReadAssignment uses; an empty string counts as no reference.
            return !string.IsNullOrEmpty(Element.GetRowValue<string>(feature, He7StructureConstants.SiteAreas.STORM_INLET_ID));
        }

        public override void SavePartialAssignmentInFeature(IHe7PartialAreaAssignment assignment, IFeatureBuffer siteFeature)
        {
            // A null partial assignment changes nothing.
            if (assignment == null)
            {
                return;
            }

            //NOTE: Write InletId into STORM only if correct connection type was requested,
            // otherwise write nothing.
            if (assignment.ConnectionPointType == HeSewerType.Combined
                || assignment.ConnectionPointType == HeSewerType.Storm)
            {
                // Only the inlet ID is written here; the lock field keeps whatever value it had.
                Element.SetRowValue(siteFeature, He7StructureConstants.SiteAreas.STORM_INLET_ID, assignment.InletId);
            }
        }

        protected override void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature)
        {
            // Clears the lock together with the inlet, so an unconnected feature carries no lock
            // value.
            Element.SetRowValue(feature, He7StructureConstants.SiteAreas.STORM_INLET_ID, null);
            Element.SetRowValue(feature, He7StructureConstants.SiteAreas.LOCKED_ASSIGNMENT, null);
        }

        public override SiteLayerType GetSiteLayerType(IFeature feature)
        {
            return SiteLayerType.Storm;
        }

        public override bool IsCatchmentIndependentAssignment(IFeature siteFeature)
        {
            return false;
        }

        protected override He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
        {
            // The cleaner gets the same storm-inlet and lock field names the save and nullify
            // methods write.
            return new He7ConnectionPointReferenceCleaner
            {
                Element = Element,
                StormInletIdFieldName = He7StructureConstants.SiteAreas.STORM_INLET_ID,
                LockedFieldName = He7StructureConstants.SiteAreas.LOCKED_ASSIGNMENT
            };
        }

        public override void SelectAssignedArea(IEnumerable<string> inletIds)
        {
            // Nothing is selected when the element is empty, has no layer, or the layer is invalid
            // or hidden.
            if (Element.IsEmpty || Element.ESRIFeatureLayer == null)
            {
                return;
            }
            var featureLayer = Element.ESRIFeatureLayer;
            if (!featureLayer.Valid || !featureLayer.Visible)
            {
                return;
            }

            var query = FogQueryConstructor.IdFieldInList(Element, He7StructureConstants.SiteAreas.STORM_INLET_ID, inletIds);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);

            // The add result mode merges matching features into the current selection rather than
            // replacing it.
            CartoUtils.SelectFeatures(featureLayer, queryFilter, esriSelectionResultEnum.esriSelectionResultAdd, false);

            // The filter is built locally and released here once the selection is done.
            CommonUtils.ReleaseComObject(queryFilter);
        }
    }
}
