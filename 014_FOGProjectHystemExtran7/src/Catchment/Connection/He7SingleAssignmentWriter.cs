/*
 * Writes the assignment of one runoff source and can also draw its connection line.
 * AssignAreaWithoutVisualization checks the input, then SetInletIdToCreatedArea stores the
 * assignment on the source object and, for site and catchment area types, also in the stored
 * feature. AssignArea adds drawing through SingleAssignmentVisualizationSynchronizer only after a
 * successful write. He7MultipleAssignmentsWriter calls the non-drawing method so that it can draw
 * in batches.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7SingleAssignmentWriter
    {
        public IFogStructure Structure { get; set; }

        public void AssignArea(IHe7ConstructedAreaRunoffSource runoffSource, IFogRunoffAreaAssignment assignment)
        {
            if (AssignAreaWithoutVisualization(runoffSource, assignment))
            {
                VisualizeAssignment(runoffSource, assignment);
            }
        }

        public bool AssignAreaWithoutVisualization(IHe7ConstructedAreaRunoffSource runoffSource, IFogRunoffAreaAssignment assignment)
        {
            if (assignment == null ||
                string.IsNullOrEmpty(assignment.AreaId))
                return false;

            // Elements the catchment model does not treat as runoff sources are left untouched and
            // reported as not assigned.
            if (!Structure.Catchment.CatchmentModel.IsRunoffSource(runoffSource.AreaType.Element))
                return false;
            SetInletIdToCreatedArea(runoffSource, assignment);
            return true;
        }

        private void SetInletIdToCreatedArea(IHe7ConstructedAreaRunoffSource runoffSource, IFogRunoffAreaAssignment assignment)
        {
            var singleAreaType = runoffSource.AreaType;
            var catchmentRunoffSourceDataset = (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(singleAreaType.Element);

            // Other area types get only the in-memory Assignment below; nothing is written to the
            // feature class.
            if (singleAreaType.IsSite || singleAreaType.IsCatchment)
            {
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldEquals(singleAreaType.Element.Fields.IDField.ESRIName, runoffSource.AreaId));
                using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(singleAreaType.Element.ESRIFeatureClass, queryFilter))
                {
                    // Only the first feature with the matching ID is updated; if none matches, the
                    // feature class stays unchanged but the in-memory assignment is still set.
                    if (updateCursor.GetNext())
                    {
                        catchmentRunoffSourceDataset.SetConnectionPointReferenceToRunoffSource(updateCursor.CurrentFeature, assignment);
                        updateCursor.UpdateCurrent();
                    }
                }

                // The filter is released after the using block has disposed the cursor that was
                // built from it.
                CommonUtils.ReleaseComObject(queryFilter);
            }

            runoffSource.Assignment = assignment;
        }

        private void VisualizeAssignment(IHe7ConstructedAreaRunoffSource runoffSource, IFogRunoffAreaAssignment assignment)
        {
            var synchronizer = new SingleAssignmentVisualizationSynchronizer(Structure);
            var synchrRunoffSource = new SingleAssignmentVisualizationSynchronizer.RunoffSource
            {
                Name = new FOG.Project.Objects.Row.FogRowName(runoffSource.AreaType.Element, runoffSource.AreaId),
            };
            synchronizer.VisualizeAssignment(synchrRunoffSource, assignment);
        }
    }
}
