/*
 * Marks the new estate area features that belong to the given catchments as connected to one
 * connection point, and adds up their areas by area type. Calculate takes catchment IDs from the
 * connection rows of the catchment dataset and builds one assignment holding the inlet ID and
 * connection point type. UpdateEstateAreasReferencingCatchments selects estate features by housing
 * estate ID. For each it aggregates the areas allowed for calculation with the inherited
 * AggregateAreaInformation, writes the assignment and saves the feature. Structure, ProgressBar
 * and CatchmentElement must be set.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal class He7SurfaceHousingEstateDataCalculator : He7SurfaceAreaCalculator
    {
        public IFogElement CatchmentElement { get; set; }

        public He7CalculatedRunoffSummary Calculate(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType)
        {
            // Only rows of the catchment dataset count. With none, an empty summary is returned
            // before connections[0] is read, so an empty collection is never indexed.
            IEnumerable<string> catchmentIds =
                connections.FindItemsByDatasetName(CatchmentElement.DBName)
                    .Select(conTableRow => conTableRow.CatchmentID)
                    .ToList();
            if (!catchmentIds.Any())
            {
                return new He7CalculatedRunoffSummary();
            }
            string connectionPointId = connections[0].ConnectionPointID;
            // One assignment object with an empty ID is shared by every matched estate feature.
            He7CalculatedRunoffSummary summaryResults = UpdateEstateAreasReferencingCatchments(catchmentIds,
                new He7PartialRunoffAreaAssignment(string.Empty)
                {
                    InletId = connectionPointId,
                    ConnectionPointType = connectionPointType
                });
            return summaryResults;
        }

        private He7CalculatedRunoffSummary UpdateEstateAreasReferencingCatchments(IEnumerable<string> catchmentIds,
            IHe7PartialAreaAssignment partialAssignment)
        {
            var calculatedResults = new He7CalculatedRunoffSummary();
            IFogElement surfaceDataElement = Structure[He7StructureConstants.NewEstateAreas.ELEMENT_NAME];
            var assignmentDataset =
                (IHe7RunoffSourceAssignmentDataset)(Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(
                    surfaceDataElement));

            // Matches the HOUSING_ESTATE_ID attribute, not the feature ID. For example, catchment
            // IDs C1 and C2 select the estate areas whose HOUSING_ESTATE_ID is C1 or C2.
            string exactMatchQueryIdField = FogQueryConstructor.IdFieldInList(
                surfaceDataElement,
                He7StructureConstants.NewEstateAreas.HOUSING_ESTATE_ID,
                catchmentIds);
            IQueryFilter surfacesReferencedCatchmentFilter = GdbUtils.CreateQueryFilter(string.Empty, exactMatchQueryIdField);
            using (
                FOGCursor surfaceCursor = FOGCursor.MakeUpdateCursor(surfaceDataElement.ESRIFeatureClass,
                    surfacesReferencedCatchmentFilter))
            {
                foreach (IFeature feature in surfaceCursor.Features)
                {
                    var estateType = surfaceDataElement.GetNullableRowValue<He7NewEstateType>(feature,
                        He7StructureConstants.NewEstateAreas.NEW_ESTATE_TYPE);
                    // A feature with no estate type is not counted, not assigned and not saved.
                    if (estateType.HasValue)
                    {
                        // Features not allowed for calculation still get the assignment; they are
                        // only left out of the area sums.
                        if (assignmentDataset.IsCalculationAllowed(feature))
                        {
                            He7AreaType areaType = GetAreaType(estateType.Value);
                            // ShapeCopy hands aggregation a clone, so the geometry of the row
                            // being updated is not touched.
                            AggregateAreaInformation(feature.ShapeCopy, areaType, calculatedResults);
                        }

                        assignmentDataset.SetConnectionPointReferenceToRunoffSource(feature, partialAssignment);
                        surfaceCursor.UpdateCurrent();
                        ProgressBar.ValidateCanceled();
                    }
                }
            }
            CommonUtils.ReleaseComObject(surfacesReferencedCatchmentFilter);
            return calculatedResults;
        }

        /// <summary>
        /// Maps Buildings, Roads, Green and Water to the matching area types; any other value gives
        /// Unknown.
        /// </summary>
        private He7AreaType GetAreaType(He7NewEstateType estateType)
        {
            if (estateType == He7NewEstateType.Buildings)
            {
                return He7AreaType.Building;
            }
            if (estateType == He7NewEstateType.Roads)
            {
                return He7AreaType.Road;
            }
            if (estateType == He7NewEstateType.Green)
            {
                return He7AreaType.Green;
            }
            if (estateType == He7NewEstateType.Water)
            {
                return He7AreaType.Water;
            }
            return He7AreaType.Unknown;
        }
    }
}
